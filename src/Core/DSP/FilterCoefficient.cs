/*
 * Designs digital IIR lowpass and highpass filters of order 1, 2, 3, 4 and 8 in Butterworth,
 * Bessel and Linkwitz-Riley forms, and returns their coefficients in a FilterCoefficient: b holds
 * the numerator and a the denominator, in powers of z^-1, and every factory sets a[0] to 1. Each
 * Butterworth or Bessel factory follows the same steps. It starts from analog prototype poles and
 * prewarps the cutoff. It then scales the poles for a lowpass or inverts them for a highpass. Next
 * it maps poles and zeros to the z-plane with a bilinear transform, and finally multiplies the
 * factors out by hand. The Linkwitz-Riley factories call the Butterworth factory of half the order
 * and square its polynomials. Print writes both arrays to the console.
 */
using System;
using System.Management;

namespace GARDENIA.Core.DSP
{
	/// <summary>
	/// 滤波器系数
	/// </summary>
	public class FilterCoefficient
	{
		/// <summary>
		/// 滤波器系数的阶次
		/// </summary>
		public readonly int order;

		/// <summary>
		/// 系数a
		/// </summary>
		public readonly double[] a;

		/// <summary>
		/// 系数b
		/// </summary>
		public readonly double[] b;

		/// <summary>
		/// 滤波器的构造
		/// </summary>
		/// <param name="order_"></param>
		public FilterCoefficient(int order_)
		{
			order = order_;
			// Both arrays get order+1 entries. The fields are readonly references only, so the
			// factory methods fill the contents after construction; until then a new instance
			// holds all zeros.
			a     = new double[order+1];
			b     = new double[order+1];
		}
        /// <summary>
        /// Writes a, then b, one console line each, through Array2String.
        /// </summary>
        public void Print()
        {
            Console.WriteLine("a = [ {0} ]", Array2String(this.a));
            Console.WriteLine("b = [ {0} ]", Array2String(this.b));
        }
		private static string Array2String(double[] arr)
		{
			// Builds the text by appending each value with exactly 20 decimals. A comma and space
			// follow every value except the last, and an empty array yields an empty string.
			string tmp = string.Empty;
			for (int i = 0; i < arr.Length; i++)
			{
				if (i != arr.Length-1)
				{
					tmp += arr[i].ToString("F20")+", ";
				}
				else
				{
					tmp += arr[i].ToString("F20");
				}
			}
			return tmp;
		}

		/// <summary>
		/// 由用户自定义滤波器参数
		/// </summary>
		/// <param name="type">滤波器的类型（IIR）。这里使用双线性变换，从模拟系统转换为数字系统</param>
		/// <param name="fc">截止频率</param>
		/// <param name="sr">抽样频率</param>
		/// <returns></returns>
		#region 一阶的两个滤波器
		public static FilterCoefficient FirstOrderButterworth(XPFilterType type, double fc , double sr)
		{
			// Cutoff normalized to the Nyquist frequency: fc = 1000, sr = 48000 gives wc ≈ 0.0417,
			// and fc = sr/4 gives 0.5.
			double wc     = 2 * fc/sr;

			Complex[] zeros ;
			// First-order prototype: a single real pole at s = -1.
			Complex[] poles = new Complex[1];
			poles[0].Real = -1;
			poles[0].Imaginary = 0;

			double gain = 1;
			double k    = 2;
			// With k = 2 this is wa = 4·tan(π·fc/sr); for fc = sr/4 it is 4·tan(π/4) = 4. It is
			// finite and positive only for 0 < fc < sr/2, and the tangent blows up as fc reaches
			// sr/2.
			double wa   = 2*k*Math.Tan( Math.PI * wc / k);       // 从数字系统变为模拟系统时的计算公式，双线性变换的逆运算

			// Lowpass: the pole moves to -wa, and the gain of wa^order makes the analog response 1
			// at s = 0. zeros stays null, so the digital zeros are placed at z = -1 below.
			if (type == XPFilterType.LowPass)
			{
				gain       = Math.Pow(wa,1);      // 一阶巴护斯华滤波器对应与matlab函数中的 a， 二阶对应 Math.Pow(wa,2)
				poles[0]   = wa* poles[0];

				zeros      = null;
			}
			else if (type == XPFilterType.HighPass)
			{
				gain       = 1;
				// Highpass: the zero array keeps its default entries, an analog zero at s = 0 that
				// maps to z = 1. The pole becomes wa/p (the substitution s → wa/s), and the gain
				// stays 1 because -p is 1 for this prototype.
				zeros      = new Complex[1];
				poles[0]   = wa/poles[0];
			}
			else
			{
				// Any type other than LowPass or HighPass ends here with a plain Exception.
				throw new Exception("FilterCoefficient.FirstOrderButterworth()...filter type 错误!");
			}

			// wa1 = 2k = 4 is the same factor used in wa, so s = 4(z-1)/(z+1) takes the prewarped
			// cutoff wa exactly back to fc.
			double wa1   = 2*k;										 // 模拟系统转换到数字系统 （双线性变换）
			Complex[] T_zeros = new Complex[1], T_poles = new Complex[1];
			double T_gain = 0;

			if(zeros != null)
			{
				// Each analog root r maps to z = (4 + r)/(4 - r), so the zero at 0 becomes z = 1.
				// The gain is wa-free: the (4 - zero) factors carry the s^n numerator through the
				// substitution over the (4 - pole) factors, and only the real part is kept.
				T_zeros[0] = (wa1 + zeros[0]) / (wa1 - zeros[0]);
				T_poles[0] = (wa1 + poles[0]) / (wa1 - poles[0]);
				T_gain     = gain * ((wa1-zeros[0])/(wa1-poles[0])).Real;
			}
			else
			{
				// Lowpass: the (z+1) factors from the substitution put every digital zero at -1.
				// The gain is gain/(4 - pole). With fc = sr/4 the pole -4 maps to (4-4)/(4+4) = 0,
				// and the gain is 4/8 = 0.5.
				T_zeros[0].Real = -1;
				T_poles[0]      = (wa1+poles[0])/(wa1-poles[0]);
				T_gain          = gain * (new Complex(1,0)/(wa1-poles[0])).Real;
			}

			FilterCoefficient fco = new FilterCoefficient(1);
			
			// Coefficients of T_gain·(1 - z0·z^-1)/(1 - p·z^-1). The fc = sr/4 lowpass gives b =
			// [0.5, 0.5], a = [1, 0]; the highpass gives b = [0.5, -0.5] with the same a.
			fco.b[0] =  T_gain;
			fco.b[1] = -T_gain*T_zeros[0].Real;
			fco.a[0] =  1;
			fco.a[1] = -T_poles[0].Real ;

			return fco;
		}
		#endregion

		#region 二阶的4个滤波器
		public static FilterCoefficient SecondOrderBessel(XPFilterType type, double fc , double sr)
		{
			double wc     = 2 * fc/sr;

			Complex[] zeros ;
			Complex[] poles = new Complex[2];
			// Conjugate pole pair -√3/2 ± 0.5i. Each pole has magnitude 1, so the wa² lowpass gain
			// gives 1 at DC and the highpass gain of 1 gives 1 at high frequency.
			poles[0].Real = -Math.Sqrt(3)/2;
			poles[0].Imaginary = -0.5;
			poles[1].Real = -Math.Sqrt(3)/2;
			poles[1].Imaginary = 0.5;

			double gain = 1;
			double k    = 2;
			double wa   = 2*k*Math.Tan( Math.PI * wc / k);       // 从数字系统变为模拟系统时的计算公式，双线性变换的逆运算

			if (type == XPFilterType.LowPass)
			{
				gain       = Math.Pow(wa,2);      // 一阶巴护斯华滤波器对应与matlab函数中的 a， 二阶对应 Math.Pow(wa,2)
				poles[0]   = wa * poles[0];
				poles[1]   = wa * poles[1];
				zeros      = null;
			}
			else if (type == XPFilterType.HighPass)
			{
				gain       = 1;
				zeros = new Complex[2];
				// wa/conj(p) is the conjugate of wa/p, so the highpass poles stay a conjugate
				// pair, which the coefficient step below relies on.
				poles[0]   = wa/poles[0];
				poles[1]   = wa/poles[1];
			}
			else
			{
				throw new Exception("FilterCoefficient.SecondOrderBessel()...filter type 错误!");
			}

			double wa1   = 2*k;										 // 模拟系统转换到数字系统 （双线性变换）
			Complex[] T_zeros = new Complex[2], T_poles = new Complex[2];

			double T_gain = 0;

			if( zeros != null )
			{
				T_zeros[0] = (wa1 + zeros[0]) / (wa1 - zeros[0]);
				T_zeros[1] = (wa1 + zeros[1]) / (wa1 - zeros[1]);
				T_poles[0] = (wa1 + poles[0]) / (wa1 - poles[0]);
				T_poles[1] = (wa1 + poles[1]) / (wa1 - poles[1]);
				T_gain     = gain * ((wa1-zeros[0])*(wa1-zeros[1])/((wa1-poles[0])*(wa1-poles[1]))).Real;
			}
			else
			{
				T_zeros[0].Real = -1;
				T_zeros[1].Real = -1;
				T_poles[0]      = (wa1+poles[0])/(wa1-poles[0]);
				T_poles[1]      = (wa1+poles[1])/(wa1-poles[1]);
				T_gain          = gain * (new Complex(1,0)/((wa1-poles[0])*(wa1-poles[1]))).Real;
			}

			FilterCoefficient fco = new FilterCoefficient(2);
			fco.b[0] =  T_gain;
			// The zeros are real (all -1 or all 1), so only real parts enter the numerator (1 -
			// z0·z^-1)(1 - z1·z^-1).
			fco.b[1] = -T_gain*(T_zeros[0].Real + T_zeros[1].Real);
			fco.b[2] =  T_gain*(T_zeros[0].Real * T_zeros[1].Real);
			fco.a[0] =  1;
			// Only T_poles[0] is read. With T_poles[1] as its conjugate, (1 - p·z^-1)(1 - p̄·z^-1)
			// = 1 - 2Re(p)·z^-1 + |p|²·z^-2.
			fco.a[1] = -2*T_poles[0].Real ;
			fco.a[2] =  T_poles[0].Real*T_poles[0].Real + T_poles[0].Imaginary*T_poles[0].Imaginary;
			return fco;
		}

		public static FilterCoefficient SecondOrderButterworth(XPFilterType type, double fc , double sr)
		{
			double wc     = 2 * fc/sr;

			Complex[] zeros ;
			Complex[] poles = new Complex[2];
			// Butterworth prototype: a unit-magnitude pair at 135° and 225°, placed so slot 0 and
			// slot 1 are conjugates, as the coefficient step expects.
			poles[0].Real = -Math.Sqrt(2)/2;
			poles[0].Imaginary = Math.Sqrt(2)/2;
			poles[1].Real = -Math.Sqrt(2)/2;
			poles[1].Imaginary = -Math.Sqrt(2)/2;

			double gain = 1;
			double k    = 2;
			double wa   = 2*k*Math.Tan( Math.PI * wc / k);       // 从数字系统变为模拟系统时的计算公式，双线性变换的逆运算

			if (type == XPFilterType.LowPass)
			{
				gain       = Math.Pow(wa,2);      // 一阶巴护斯华滤波器对应与matlab函数中的 a， 二阶对应 Math.Pow(wa,2)
				poles[0]   = wa * poles[0];
				poles[1]   = wa * poles[1];
				zeros      = null;
			}
			else if (type == XPFilterType.HighPass)
			{
				gain       = 1;
				zeros = new Complex[2];
				poles[0]   = wa/poles[0];
				poles[1]   = wa/poles[1];
			}
			else
			{
				throw new Exception("FilterCoefficient.SecondOrderButterworth()...filter type 错误!");
			}

			double wa1   = 2*k;										 // 模拟系统转换到数字系统 （双线性变换）
			Complex[] T_zeros = new Complex[2], T_poles = new Complex[2];

			double T_gain = 0;

			if( zeros != null )
			{
				T_zeros[0] = (wa1 + zeros[0]) / (wa1 - zeros[0]);
				T_zeros[1] = (wa1 + zeros[1]) / (wa1 - zeros[1]);
				T_poles[0] = (wa1 + poles[0]) / (wa1 - poles[0]);
				T_poles[1] = (wa1 + poles[1]) / (wa1 - poles[1]);
				T_gain     = gain * ((wa1-zeros[0])*(wa1-zeros[1])/((wa1-poles[0])*(wa1-poles[1]))).Real;
			}
			else
			{
				T_zeros[0].Real = -1;
				T_zeros[1].Real = -1;
				T_poles[0]      = (wa1+poles[0])/(wa1-poles[0]);
				T_poles[1]      = (wa1+poles[1])/(wa1-poles[1]);
				T_gain          = gain * (new Complex(1,0)/((wa1-poles[0])*(wa1-poles[1]))).Real;
			}

			// Worked lowpass with fc = sr/4: poles 4·(-0.7071 ± 0.7071i) map to ±0.4142i, and the
			// gain is 16/|6.828 + 2.828i|² ≈ 0.2929. This gives b ≈ [0.2929, 0.5858, 0.2929] and a
			// ≈ [1, 0, 0.1716], whose sums match, so the DC gain is 1.
			FilterCoefficient fco = new FilterCoefficient(2);
			fco.b[0] =  T_gain;
			fco.b[1] = -T_gain*(T_zeros[0].Real + T_zeros[1].Real);
			fco.b[2] =  T_gain*(T_zeros[0].Real * T_zeros[1].Real);
			fco.a[0] =  1;
			fco.a[1] = -2*T_poles[0].Real ;
			fco.a[2] =  T_poles[0].Real*T_poles[0].Real + T_poles[0].Imaginary*T_poles[0].Imaginary;
			return fco;
		}

		/// <summary>
		/// 2阶 linkwitz riley = 两个一阶巴特沃斯滤波器<see>FirstOrderButterworth</see>的级联
		/// </summary>
		/// <param name="type"></param>
		/// <param name="fc"></param>
		/// <param name="sr"></param>
		/// <returns></returns>
		public static FilterCoefficient SecondOrderLinkwitzRiley(XPFilterType type, double fc , double sr)
		{
			// Squares the first-order Butterworth response. Any filter type other than LowPass or
			// HighPass throws inside that call.
			FilterCoefficient t = FilterCoefficient.FirstOrderButterworth(type , fc , sr);

			FilterCoefficient f = new FilterCoefficient( 2 );

			// Self-convolution of the two-term polynomials; the fc = sr/4 lowpass gives b = [0.25,
			// 0.5, 0.25], a = [1, 0, 0].
			f.b[0] = t.b[0] * t.b[0];
			f.b[1] = 2 * t.b[0]*t.b[1];
			f.b[2] = t.b[1]*t.b[1];

			f.a[0] = t.a[0] *t.a[0];
			f.a[1] = 2*t.a[0]*t.a[1];
			f.a[2] = t.a[1]*t.a[1];

			return f;
		}
	
		#endregion
	
		#region 三阶的三个滤波器

		/// <summary>
		/// The poles come from a closed-form solution instead of a table: the roots of s³ + 6s² +
		/// 15s + 15 are found with Cardano's formula and then rescaled.
		/// </summary>
		public static FilterCoefficient ThirdOrderBessel(XPFilterType type, double fc , double sr)
		{
			double wc     = 2 * fc / sr;

			double a3 = 1;
			double a2 = 6;

			// 规范化
			double a2_ = a2/(a3*3);           // 2.0

			// After the shift s = t - a2_ = t - 2, the cubic becomes t³ + pc·t + qc = t³ + 3t + 1.
			double pc = 3;
			double qc = 1;
            
			// Discriminant (qc/2)² + (pc/3)³ = 0.25 + 1 = 1.25. It is positive, so the cubic has
			// one real root and one conjugate pair.
			double p  = qc/2 *(qc/2) + pc/3*(pc/3)*(pc/3);
            
			Complex p_ = new Complex(-0.5,Math.Sqrt(3)/2);;      // exp(i*(2π/3));
			Complex q_ = new Complex(-0.5,-Math.Sqrt(3)/2);;       // exp(-i*(2π/3));
            
            
			// q ≈ 0.618 and s ≈ -1.618 are the two cube terms. s is negative, and Math.Pow of a
			// negative base with exponent 1/3 returns NaN, so its cube root is formed below as
			// -|s|^(1/3).
			double    q = -qc/2 + Math.Sqrt(p);
			double    s = -qc/2 - Math.Sqrt(p);
            
			// s0                 = (p_*q^(1/3) - q_*abs(s)^(1/3))-a2/3;
			Complex s0_mid = p_ * (Complex)Math.Pow(q,1.0/3.0) - q_ * (Complex)Math.Pow(Math.Abs(s),1.0/3.0) ;  
			// Real root t ≈ 0.8518 - 1.1743 ≈ -0.3225. The line above gives the complex root ≈
			// 0.1613 + 1.7547i, and s1_mid gives its conjugate.
			double s0_mid_ = Math.Pow(q,1.0/3.0) - Math.Pow(Math.Abs(s),1.0/3.0) ;           
            
			//s1                 = q_ * q^(1/3) - p_ * abs(s) ^(1/3) - a2/3;
			Complex s1_mid = q_ * (Complex)Math.Pow(q,1.0/3.0) - p_ * (Complex)Math.Pow(Math.Abs(s),1.0/3.0) ; 

			// Undo the shift: the real root becomes ≈ -2.3222 and the complex one ≈ -1.8387 +
			// 1.7547i.
			Complex s0 = s0_mid - a2_;
			double s0_ = s0_mid_ - a2_;
			Complex s1 = s1_mid - a2_;

			// The roots of the monic cubic multiply to -15, so dividing each by 15^(1/3) ≈ 2.4662
			// makes their magnitudes multiply to 1, which the wa³ and 1 gains below assume. The
			// real pole becomes ≈ -0.9416 and the pair ≈ -0.7456 ± 0.7115i.
			double zhong = Math.Pow(15 , 1.0/3.0);
			s0 = s0/zhong;
			s0_ = s0_/zhong;
			s1 = s1/zhong;


			Complex[] zeros ;
			Complex[] poles = new Complex[3];
            
			// Slots 0 and 2 must hold the conjugate pair and slot 1 the real pole, because the
			// coefficient step reads only T_poles[0] and T_poles[1].
			poles[0] = s0;
			poles[1].Real = s0_;
			poles[1].Imaginary = 0;
			poles[2] = s1;
            
			double gain = 1;
			double k    = 2;
			double wa   = 2*k*Math.Tan( Math.PI * wc / k);       // 从数字系统变为模拟系统时的计算公式，双线性变换的逆运算

			if (type == XPFilterType.LowPass)
			{
				gain       = Math.Pow(wa,3);      // 一阶巴护斯华滤波器对应与matlab函数中的 a， 二阶对应 Math.Pow(wa,2)
				poles[0]   = wa * poles[0];
				poles[1]   = wa * poles[1];
				poles[2]   = wa * poles[2];
				zeros      = null;
			}
			else if (type == XPFilterType.HighPass)
			{
				gain       = 1;
				zeros = new Complex[3];
				poles[0]   = wa/poles[0];
				poles[1]   = wa/poles[1];
				poles[2]   = wa/poles[2];
			}
			else
			{
				throw new Exception("FilterCoefficient.ThirdOrderBessel()...filter type 错误!");
			}

			double wa1   = 2*k;										 // 模拟系统转换到数字系统 （双线性变换）
			Complex[] T_zeros = new Complex[3], T_poles = new Complex[3];
			double T_gain = 0;

			if( zeros != null )
			{
				T_zeros[0] = (wa1 + zeros[0]) / (wa1 - zeros[0]);
				T_zeros[1] = (wa1 + zeros[1]) / (wa1 - zeros[1]);
				T_zeros[2] = (wa1 + zeros[2]) / (wa1 - zeros[2]);
				T_poles[0] = (wa1 + poles[0]) / (wa1 - poles[0]);
				T_poles[1] = (wa1 + poles[1]) / (wa1 - poles[1]);
				T_poles[2] = (wa1 + poles[2]) / (wa1 - poles[2]);
				T_gain     = gain * ((wa1-zeros[0])*(wa1-zeros[1])*(wa1-zeros[2])/((wa1-poles[0])*(wa1-poles[1])*(wa1-poles[2]))).Real;
			}
			else
			{
				T_zeros[0].Real = -1;
				T_zeros[1].Real = -1;
				T_zeros[2].Real = -1;
				T_poles[0]      = (wa1+poles[0])/(wa1-poles[0]);
				T_poles[1]      = (wa1+poles[1])/(wa1-poles[1]);
				T_poles[2]      = (wa1+poles[2])/(wa1-poles[2]);
				T_gain          = gain * (new Complex(1,0)/((wa1-poles[0])*(wa1-poles[1])*(wa1-poles[2]))).Real;
			}

			FilterCoefficient fco = new FilterCoefficient(3);

			fco.b[0] =  T_gain;
			// All three zeros are equal (-1 or 1), so the numerator is T_gain·(1 - z0·z^-1)³ with
			// binomial weights 1, 3, 3, 1.
			fco.b[1] = -T_gain * ( T_zeros[0].Real * 3 );
			fco.b[2] =  T_gain * ( 3 * T_zeros[0].Real * T_zeros[0].Real );
			fco.b[3] = -T_gain * ( T_zeros[0].Real * T_zeros[0].Real * T_zeros[0].Real );
            
			fco.a[0] =  1;
			// The denominator is (1 - 2Re(p0)·z^-1 + |p0|²·z^-2)(1 - p1·z^-1). Here p0 stands for
			// the pair in slots 0 and 2, and p1 is the real pole in slot 1.
			fco.a[1] = -( 2* T_poles[0].Real + T_poles[1].Real) ;
			fco.a[2] =  T_poles[0].Real*T_poles[0].Real + T_poles[0].Imaginary*T_poles[0].Imaginary + 2*T_poles[0].Real*T_poles[1].Real;
			fco.a[3] = -( T_poles[0].Real*T_poles[0].Real + T_poles[0].Imaginary*T_poles[0].Imaginary )*T_poles[1].Real;

			return fco;
		}

		public static FilterCoefficient ThirdOrderButterworth(XPFilterType type, double fc , double sr)
		{
			double wc     = 2 * fc / sr;

			Complex[] zeros ;
			Complex[] poles = new Complex[3];
			// Unit-circle poles at 120°, 180° and 240°, laid out as in ThirdOrderBessel: the pair
			// in slots 0 and 2, the real pole in slot 1.
			poles[0].Real = -0.5;
			poles[0].Imaginary = Math.Sqrt(3)/2;
			poles[1].Real = -1;
			poles[1].Imaginary = 0;
			poles[2].Real = -0.5;
			poles[2].Imaginary = -Math.Sqrt(3)/2;

			double gain = 1;
			double k    = 2;
			double wa   = 2*k*Math.Tan( Math.PI * wc / k);       // 从数字系统变为模拟系统时的计算公式，双线性变换的逆运算

			if (type == XPFilterType.LowPass)
			{
				gain       = Math.Pow(wa,3);      // 一阶巴护斯华滤波器对应与matlab函数中的 a， 二阶对应 Math.Pow(wa,2)
				poles[0]   = wa * poles[0];
				poles[1]   = wa * poles[1];
				poles[2]   = wa * poles[2];
				zeros      = null;
			}
			else if (type == XPFilterType.HighPass)
			{
				gain       = 1;
				zeros = new Complex[3];
				poles[0]   = wa/poles[0];
				poles[1]   = wa/poles[1];
				poles[2]   = wa/poles[2];
			}
			else
			{
				throw new Exception("FilterCoefficient.ThirdOrderButterworth()...filter type 错误!");
			}

			double wa1   = 2*k;										 // 模拟系统转换到数字系统 （双线性变换）
			Complex[] T_zeros = new Complex[3], T_poles = new Complex[3];
			double T_gain = 0;

			if( zeros != null )
			{
				T_zeros[0] = (wa1 + zeros[0]) / (wa1 - zeros[0]);
				T_zeros[1] = (wa1 + zeros[1]) / (wa1 - zeros[1]);
				T_zeros[2] = (wa1 + zeros[2]) / (wa1 - zeros[2]);
				T_poles[0] = (wa1 + poles[0]) / (wa1 - poles[0]);
				T_poles[1] = (wa1 + poles[1]) / (wa1 - poles[1]);
				T_poles[2] = (wa1 + poles[2]) / (wa1 - poles[2]);
				T_gain     = gain * ((wa1-zeros[0])*(wa1-zeros[1])*(wa1-zeros[2])/((wa1-poles[0])*(wa1-poles[1])*(wa1-poles[2]))).Real;
			}
			else
			{
				T_zeros[0].Real = -1;
				T_zeros[1].Real = -1;
				T_zeros[2].Real = -1;
				T_poles[0]      = (wa1+poles[0])/(wa1-poles[0]);
				T_poles[1]      = (wa1+poles[1])/(wa1-poles[1]);
				T_poles[2]      = (wa1+poles[2])/(wa1-poles[2]);
				T_gain          = gain * (new Complex(1,0)/((wa1-poles[0])*(wa1-poles[1])*(wa1-poles[2]))).Real;
			}

			FilterCoefficient fco = new FilterCoefficient(3);

			fco.b[0] =  T_gain;
			fco.b[1] = -T_gain * ( T_zeros[0].Real * 3 );
			fco.b[2] =  T_gain * ( 3 * T_zeros[0].Real * T_zeros[0].Real );
			fco.b[3] = -T_gain * ( T_zeros[0].Real * T_zeros[0].Real * T_zeros[0].Real );

			fco.a[0] =  1;
			fco.a[1] = -( 2* T_poles[0].Real + T_poles[1].Real) ;
			fco.a[2] =  T_poles[0].Real*T_poles[0].Real + T_poles[0].Imaginary*T_poles[0].Imaginary + 2*T_poles[0].Real*T_poles[1].Real;
			fco.a[3] = -( T_poles[0].Real*T_poles[0].Real + T_poles[0].Imaginary*T_poles[0].Imaginary )*T_poles[1].Real;

			return fco;
		}
		#endregion

		#region 四阶的4个滤波器

		public static FilterCoefficient FourthOrderBessel(XPFilterType type, double fc , double sr)
		{
			double wc     = 2 * fc /sr;

			Complex[] zeros ;
			Complex[] poles = new Complex[4];

			// Pole table with conjugate pairs in slots 0/3 and 1/2. Their magnitudes multiply to
			// about 1, matching the unit-gain assumption behind the wa⁴ and 1 gains.
			poles[0].Real = -0.6572111716718829;
			poles[0].Imaginary = 0.8301614350048734;
			poles[1].Real = -0.904758796788245;
			poles[1].Imaginary = 0.27091873300387465;
			poles[2].Real = -0.904758796788245;
			poles[2].Imaginary = -0.27091873300387465;
			poles[3].Real = -0.6572111716718829;
			poles[3].Imaginary = -0.8301614350048734;

			double gain = 1;
			double k    = 2;
			double wa   = 2*k*Math.Tan( Math.PI * wc / k );       // 从数字系统变为模拟系统时的计算公式，双线性变换的逆运算

			if (type == XPFilterType.LowPass)
			{
				gain       = Math.Pow(wa,4);      // 一阶巴护斯华滤波器对应与matlab函数中的 a， 二阶对应 Math.Pow(wa,2)
				poles[0]   = wa * poles[0];
				poles[1]   = wa * poles[1];
				poles[2]   = wa * poles[2];
				poles[3]   = wa * poles[3];
				zeros      = null;
			}
			else if (type == XPFilterType.HighPass)
			{
				gain       = 1;
				zeros      = new Complex[4];
				poles[0]   = wa/poles[0];
				poles[1]   = wa/poles[1];
				poles[2]   = wa/poles[2];
				poles[3]   = wa/poles[3];
			}
			else
			{
				throw new Exception("FilterCoefficient.FourthOrderBessel()...filter type 错误!");
			}

			double wa1   = 2*k;										 // 模拟系统转换到数字系统 （双线性变换）
			Complex[] T_zeros = new Complex[4], T_poles = new Complex[4];
			double T_gain = 0;

			if( zeros != null )
			{
				T_zeros[0] = (wa1 + zeros[0]) / (wa1 - zeros[0]);
				T_zeros[1] = (wa1 + zeros[1]) / (wa1 - zeros[1]);
				T_zeros[2] = (wa1 + zeros[2]) / (wa1 - zeros[2]);
				T_zeros[3] = (wa1 + zeros[3]) / (wa1 - zeros[3]);
				T_poles[0] = (wa1 + poles[0]) / (wa1 - poles[0]);
				T_poles[1] = (wa1 + poles[1]) / (wa1 - poles[1]);
				T_poles[2] = (wa1 + poles[2]) / (wa1 - poles[2]);
				T_poles[3] = (wa1 + poles[3]) / (wa1 - poles[3]);
				T_gain     = gain * ((wa1-zeros[0])*(wa1-zeros[1])*(wa1-zeros[2])*(wa1-zeros[3])/((wa1-poles[0])*(wa1-poles[1])*(wa1-poles[2])*(wa1-poles[3]))).Real;
			}
			else
			{
				T_zeros[0].Real = -1;
				T_zeros[1].Real = -1;
				T_zeros[2].Real = -1;
				T_zeros[3].Real = -1;
				T_poles[0]      = (wa1+poles[0])/(wa1-poles[0]);
				T_poles[1]      = (wa1+poles[1])/(wa1-poles[1]);
				T_poles[2]      = (wa1+poles[2])/(wa1-poles[2]);
				T_poles[3]      = (wa1+poles[3])/(wa1-poles[3]);
				T_gain          = gain * (new Complex(1,0)/((wa1-poles[0])*(wa1-poles[1])*(wa1-poles[2])*(wa1-poles[3]))).Real;
			}

			FilterCoefficient fco = new FilterCoefficient(4);

			fco.b[0] =  T_gain;
			// Numerator T_gain·(1 - z0·z^-1)⁴ with weights 1, 4, 6, 4, 1.
			fco.b[1] = -T_gain * ( T_zeros[0].Real * 4 );
			fco.b[2] =  T_gain * ( 6 * T_zeros[0].Real * T_zeros[0].Real );
			fco.b[3] = -T_gain * ( 4 * T_zeros[0].Real * T_zeros[0].Real * T_zeros[0].Real );
			fco.b[4] =  T_gain * ( T_zeros[0].Real * T_zeros[0].Real *T_zeros[0].Real *T_zeros[0].Real );

			fco.a[0] =  1;
			// Product of two quadratics 1 + c·z^-1 + d·z^-2, with c = -2Re(p) and d = |p|², for p0
			// (pair 0/3) and p1 (pair 1/2). Thus a1 = c0 + c1, a2 = d0 + d1 + c0·c1, a3 = c0·d1 +
			// c1·d0, and a4 = d0·d1.
			fco.a[1] = -2* ( T_poles[0].Real + T_poles[1].Real );
			fco.a[2] =  T_poles[0].Real*T_poles[0].Real + T_poles[0].Imaginary*T_poles[0].Imaginary + T_poles[1].Real* T_poles[1].Real + T_poles[1].Imaginary*T_poles[1].Imaginary +4*T_poles[0].Real*T_poles[1].Real;
			fco.a[3] = -2* ( T_poles[0].Real*( T_poles[1].Real * T_poles[1].Real + T_poles[1].Imaginary *T_poles[1].Imaginary ) + T_poles[1].Real*( T_poles[0].Real*T_poles[0].Real+T_poles[0].Imaginary*T_poles[0].Imaginary ) );
			fco.a[4] =  ( T_poles[0].Real*T_poles[0].Real + T_poles[0].Imaginary*T_poles[0].Imaginary )*( T_poles[1].Real*T_poles[1].Real+T_poles[1].Imaginary*T_poles[1].Imaginary );

			return fco;
		}

		public static FilterCoefficient FourthOrderButterworth(XPFilterType type, double fc , double sr)
		{
			double wc     =  2 * fc/sr;

			Complex[] zeros ;
			Complex[] poles = new Complex[4];
			// Unit-circle poles at 112.5°, 157.5°, 202.5° and 247.5°, with pairs in slots 0/3 and
			// 1/2 as the coefficient step expects.
			poles[0].Real =  - Math.Cos(67.5/180.0*Math.PI);
			poles[0].Imaginary = Math.Sin(67.5/180.0*Math.PI);
			poles[1].Real =  - Math.Cos(22.5/180.0*Math.PI);
			poles[1].Imaginary = Math.Sin(22.5/180.0*Math.PI);
			poles[2].Real =  - Math.Cos(22.5/180.0*Math.PI);
			poles[2].Imaginary = -Math.Sin(22.5/180.0*Math.PI);
			poles[3].Real =  - Math.Cos(67.5/180.0*Math.PI);
			poles[3].Imaginary = -Math.Sin(67.5/180.0*Math.PI);

			double gain = 1;
			double k    = 2;
			double wa   = 2*k*Math.Tan( Math.PI * wc / k) ;       // 从数字系统变为模拟系统时的计算公式，双线性变换的逆运算

			if (type == XPFilterType.LowPass)
			{
				gain       = Math.Pow(wa,4);      // 一阶巴护斯华滤波器对应与matlab函数中的 a， 二阶对应 Math.Pow(wa,2)
				poles[0]   = wa * poles[0];
				poles[1]   = wa * poles[1];
				poles[2]   = wa * poles[2];
				poles[3]   = wa * poles[3];
				zeros      = null;
			}
			else if (type == XPFilterType.HighPass)
			{
				gain       = 1;
				zeros      = new Complex[4];
				poles[0]   = wa/poles[0];
				poles[1]   = wa/poles[1];
				poles[2]   = wa/poles[2];
				poles[3]   = wa/poles[3];
			}
			else
			{
				throw new Exception("FilterCoefficient.FourthOrderButterworth()...filter type 错误!");
			}

			double wa1   = 2*k;										 // 模拟系统转换到数字系统 （双线性变换）
			Complex[] T_zeros = new Complex[4], T_poles = new Complex[4];
			double T_gain = 0;

			if( zeros != null )
			{
				T_zeros[0] = (wa1 + zeros[0]) / (wa1 - zeros[0]);
				T_zeros[1] = (wa1 + zeros[1]) / (wa1 - zeros[1]);
				T_zeros[2] = (wa1 + zeros[2]) / (wa1 - zeros[2]);
				T_zeros[3] = (wa1 + zeros[3]) / (wa1 - zeros[3]);
				T_poles[0] = (wa1 + poles[0]) / (wa1 - poles[0]);
				T_poles[1] = (wa1 + poles[1]) / (wa1 - poles[1]);
				T_poles[2] = (wa1 + poles[2]) / (wa1 - poles[2]);
				T_poles[3] = (wa1 + poles[3]) / (wa1 - poles[3]);
				T_gain     = gain * ((wa1-zeros[0])*(wa1-zeros[1])*(wa1-zeros[2])*(wa1-zeros[3])/((wa1-poles[0])*(wa1-poles[1])*(wa1-poles[2])*(wa1-poles[3]))).Real;
			}
			else
			{
				T_zeros[0].Real = -1;
				T_zeros[1].Real = -1;
				T_zeros[2].Real = -1;
				T_zeros[3].Real = -1;
				T_poles[0]      = (wa1+poles[0])/(wa1-poles[0]);
				T_poles[1]      = (wa1+poles[1])/(wa1-poles[1]);
				T_poles[2]      = (wa1+poles[2])/(wa1-poles[2]);
				T_poles[3]      = (wa1+poles[3])/(wa1-poles[3]);
				T_gain          = gain * (new Complex(1,0)/((wa1-poles[0])*(wa1-poles[1])*(wa1-poles[2])*(wa1-poles[3]))).Real;
			}

			FilterCoefficient fco = new FilterCoefficient(4);

			fco.b[0] =  T_gain;
			fco.b[1] = -T_gain * ( T_zeros[0].Real * 4 );
			fco.b[2] =  T_gain * ( 6 * T_zeros[0].Real * T_zeros[0].Real );
			fco.b[3] = -T_gain * ( 4 * T_zeros[0].Real * T_zeros[0].Real * T_zeros[0].Real );
			fco.b[4] =  T_gain * ( T_zeros[0].Real * T_zeros[0].Real *T_zeros[0].Real *T_zeros[0].Real );

			fco.a[0] =  1;
			fco.a[1] = -2* ( T_poles[0].Real + T_poles[1].Real );
			fco.a[2] =  T_poles[0].Real*T_poles[0].Real + T_poles[0].Imaginary*T_poles[0].Imaginary + T_poles[1].Real* T_poles[1].Real + T_poles[1].Imaginary*T_poles[1].Imaginary +4*T_poles[0].Real*T_poles[1].Real;
			fco.a[3] = -2* ( T_poles[0].Real*( T_poles[1].Real * T_poles[1].Real + T_poles[1].Imaginary *T_poles[1].Imaginary ) + T_poles[1].Real*( T_poles[0].Real*T_poles[0].Real+T_poles[0].Imaginary*T_poles[0].Imaginary ) );
			fco.a[4] =  ( T_poles[0].Real*T_poles[0].Real + T_poles[0].Imaginary*T_poles[0].Imaginary )*( T_poles[1].Real*T_poles[1].Real+T_poles[1].Imaginary*T_poles[1].Imaginary );

			return fco;
		}

		public static FilterCoefficient FourthOrderLinkwitzRiley(XPFilterType type, double fc , double sr)
		{
			// Squares the second-order Butterworth response. The type check happens inside that
			// call.
			FilterCoefficient t = FilterCoefficient.SecondOrderButterworth(type , fc , sr);

			FilterCoefficient f = new FilterCoefficient( 4 );

			f.b[0] = t.b[0] * t.b[0];
			f.b[1] = 2 * t.b[0]*t.b[1];
			// Coefficient n is the sum of t_i·t_j over i + j = n. With fc = sr/4, this gives b ≈
			// [0.0858, 0.3431, 0.5147, 0.3431, 0.0858] and a ≈ [1, 0, 0.3431, 0, 0.0294].
			f.b[2] = 2*t.b[0]*t.b[2] + t.b[1]*t.b[1];
			f.b[3] = 2*t.b[1]*t.b[2];
			f.b[4] = t.b[2]*t.b[2];

			f.a[0] = t.a[0] *t.a[0];
			f.a[1] = 2*t.a[0]*t.a[1];
			f.a[2] = 2*t.a[0]*t.a[2] + t.a[1]*t.a[1];
			f.a[3] = 2*t.a[1]*t.a[2];
			f.a[4] = t.a[2]*t.a[2];

			return f;
		}
		#endregion

		#region 八阶的四个滤波器

		public static FilterCoefficient EighthOrderBessel(XPFilterType type, double fc , double sr)
		{
			double wc     = 2 * fc/sr;

			Complex[] zeros ;
			Complex[] poles = new Complex[8];
			// Pole table with slot k paired with its conjugate in slot 7-k. Only slots 0 to 3
			// reach the denominator.
			poles[0].Real = -0.4621740412532122;
			poles[0].Imaginary = 1.034388681126901;
			poles[1].Real = -0.71113818084854;
			poles[1].Imaginary = 0.7186517314108402;
			poles[2].Real = -0.8473250802359334;
			poles[2].Imaginary = 0.4259017538272935;
			poles[3].Real = -0.909683154665291;
			poles[3].Imaginary = 0.1412437976671423;
			poles[4].Real = -0.909683154665291;
			poles[4].Imaginary = -0.1412437976671423;
			poles[5].Real = -0.8473250802359334;
			poles[5].Imaginary = -0.4259017538272935;
			poles[6].Real = -0.71113818084854;
			poles[6].Imaginary = -0.7186517314108402;
			poles[7].Real = -0.4621740412532122;
			poles[7].Imaginary = -1.034388681126901;

			double gain = 1;
			double k    = 2;
			double wa   = 2*k*Math.Tan( Math.PI * wc / k);       // 从数字系统变为模拟系统时的计算公式，双线性变换的逆运算

			if (type == XPFilterType.LowPass)
			{
				gain       = Math.Pow(wa,8);      // 一阶巴护斯华滤波器对应与matlab函数中的 a， 二阶对应 Math.Pow(wa,2)
				poles[0]   = wa * poles[0];
				poles[1]   = wa * poles[1];
				poles[2]   = wa * poles[2];
				poles[3]   = wa * poles[3];
				poles[4]   = wa * poles[4];
				poles[5]   = wa * poles[5];
				poles[6]   = wa * poles[6];
				poles[7]   = wa * poles[7];

				zeros      = null;
			}
			else if (type == XPFilterType.HighPass)
			{
				gain       = 1;
				zeros      = new Complex[8];
				poles[0]   = wa/poles[0];
				poles[1]   = wa/poles[1];
				poles[2]   = wa/poles[2];
				poles[3]   = wa/poles[3];
				poles[4]   = wa/poles[4];
				poles[5]   = wa/poles[5];
				poles[6]   = wa/poles[6];
				poles[7]   = wa/poles[7];
			}
			else
			{
				throw new Exception("FilterCoefficient.EighthOrderBessel()...filter type 错误!");
			}
            
			double wa1   = 2*k;										 // 模拟系统转换到数字系统 （双线性变换）
			Complex[] T_zeros = new Complex[8], T_poles = new Complex[8];
			double T_gain = 0;

			if( zeros != null )
			{
				T_zeros[0] = (wa1 + zeros[0]) / (wa1 - zeros[0]);
				T_zeros[1] = (wa1 + zeros[1]) / (wa1 - zeros[1]);
				T_zeros[2] = (wa1 + zeros[2]) / (wa1 - zeros[2]);
				T_zeros[3] = (wa1 + zeros[3]) / (wa1 - zeros[3]);
				T_zeros[4] = (wa1 + zeros[4]) / (wa1 - zeros[4]);
				T_zeros[5] = (wa1 + zeros[5]) / (wa1 - zeros[5]);
				T_zeros[6] = (wa1 + zeros[6]) / (wa1 - zeros[6]);
				T_zeros[7] = (wa1 + zeros[7]) / (wa1 - zeros[7]);
				T_poles[0] = (wa1 + poles[0]) / (wa1 - poles[0]);
				T_poles[1] = (wa1 + poles[1]) / (wa1 - poles[1]);
				T_poles[2] = (wa1 + poles[2]) / (wa1 - poles[2]);
				T_poles[3] = (wa1 + poles[3]) / (wa1 - poles[3]);
				T_poles[4] = (wa1 + poles[4]) / (wa1 - poles[4]);
				T_poles[5] = (wa1 + poles[5]) / (wa1 - poles[5]);
				T_poles[6] = (wa1 + poles[6]) / (wa1 - poles[6]);
				T_poles[7] = (wa1 + poles[7]) / (wa1 - poles[7]);

				T_gain     = gain * ((wa1-zeros[0])*(wa1-zeros[1])*(wa1-zeros[2])*(wa1-zeros[3])*(wa1-zeros[4])*(wa1-zeros[5])*(wa1-zeros[6])*(wa1-zeros[7]) /
					((wa1-poles[0])*(wa1-poles[1])*(wa1-poles[2])*(wa1-poles[3])*(wa1-poles[4])*(wa1-poles[5])*(wa1-poles[6])*(wa1-poles[7]))).Real;
			}
			else
			{				
				T_zeros[0].Real = -1;
				T_zeros[1].Real = -1;
				T_zeros[2].Real = -1;
				T_zeros[3].Real = -1;
				T_zeros[4].Real = -1;
				T_zeros[5].Real = -1;
				T_zeros[6].Real = -1;
				T_zeros[7].Real = -1;
				T_poles[0]      = (wa1+poles[0])/(wa1-poles[0]);
				T_poles[1]      = (wa1+poles[1])/(wa1-poles[1]);
				T_poles[2]      = (wa1+poles[2])/(wa1-poles[2]);
				T_poles[3]      = (wa1+poles[3])/(wa1-poles[3]);
				T_poles[4]      = (wa1+poles[4])/(wa1-poles[4]);
				T_poles[5]      = (wa1+poles[5])/(wa1-poles[5]);
				T_poles[6]      = (wa1+poles[6])/(wa1-poles[6]);
				T_poles[7]      = (wa1+poles[7])/(wa1-poles[7]);

				T_gain          = gain * (new Complex(1,0)/((wa1-poles[0])*(wa1-poles[1])*(wa1-poles[2])*(wa1-poles[3])
					*(wa1-poles[4])*(wa1-poles[5])*(wa1-poles[6])*(wa1-poles[7]))).Real;
			}

			FilterCoefficient fco = new FilterCoefficient(8);

			fco.b[0] =  T_gain;
			// Numerator T_gain·(1 - z0·z^-1)⁸ with weights 1, 8, 28, 56, 70, 56, 28, 8, 1.
			fco.b[1] = -T_gain * ( T_zeros[0].Real * 8 );
			fco.b[2] =  T_gain * ( 28 * T_zeros[0].Real * T_zeros[0].Real );
			fco.b[3] = -T_gain * ( 56 * T_zeros[0].Real * T_zeros[0].Real * T_zeros[0].Real );
			fco.b[4] =  T_gain * ( 70 * T_zeros[0].Real * T_zeros[0].Real *T_zeros[0].Real *T_zeros[0].Real );
			fco.b[5] = -T_gain * ( 56 * T_zeros[0].Real * T_zeros[0].Real *T_zeros[0].Real *T_zeros[0].Real * T_zeros[0].Real );
			fco.b[6] =  T_gain * ( 28 * T_zeros[0].Real * T_zeros[0].Real *T_zeros[0].Real *T_zeros[0].Real * T_zeros[0].Real * T_zeros[0].Real);
			fco.b[7] = -T_gain * ( 8 * T_zeros[0].Real * T_zeros[0].Real *T_zeros[0].Real *T_zeros[0].Real * T_zeros[0].Real * 
				T_zeros[0].Real * T_zeros[0].Real );
			fco.b[8] =  T_gain * ( T_zeros[0].Real * T_zeros[0].Real *T_zeros[0].Real *T_zeros[0].Real * T_zeros[0].Real * T_zeros[0].Real
				* T_zeros[0].Real * T_zeros[0].Real );

			// Squared magnitudes of the digital poles in slots 0 to 3; their conjugates in slots 4
			// to 7 are not read.
			double p0_p4 = T_poles[0].Real*T_poles[0].Real + T_poles[0].Imaginary*T_poles[0].Imaginary;
			double p1_p5 = T_poles[1].Real*T_poles[1].Real + T_poles[1].Imaginary*T_poles[1].Imaginary;
			double p2_p6 = T_poles[2].Real*T_poles[2].Real + T_poles[2].Imaginary*T_poles[2].Imaginary;
			double p3_p7 = T_poles[3].Real*T_poles[3].Real + T_poles[3].Imaginary*T_poles[3].Imaginary;

			// a1_5 to a1_8 are the z^-1 to z^-4 coefficients of the quartic built from the pairs
			// in slots 0 and 1, using the same expansion as the fourth-order methods. a2_5 to a2_8
			// do the same for slots 2 and 3.
			double a1_8 = p0_p4 * p1_p5;
			double a1_7 = -2*( T_poles[0].Real*p1_p5 + T_poles[1].Real*p0_p4 );
			double a1_6 = 4*T_poles[0].Real*T_poles[1].Real + p0_p4 + p1_p5;
			double a1_5 = -2 * ( T_poles[0].Real + T_poles[1].Real );

			double a2_8 = p2_p6 * p3_p7;
			double a2_7 = -2 * ( T_poles[2].Real*p3_p7 + T_poles[3].Real*p2_p6 );
			double a2_6 = 4*T_poles[2].Real*T_poles[3].Real + p2_p6 + p3_p7;
			double a2_5 = -2 * ( T_poles[2].Real + T_poles[3].Real );

			fco.a[0] =  1;
			// Convolution of [1, a1_5, a1_6, a1_7, a1_8] with [1, a2_5, a2_6, a2_7, a2_8]: a[n]
			// sums the products whose positions add to n, counting the leading 1s.
			fco.a[1] = a2_5 + a1_5 ;
			fco.a[2] = a2_6 + a1_5 * a2_5 + a1_6 ;
			fco.a[3] = a2_7 + a2_6 * a1_5 + a2_5 * a1_6 + a1_7 ;
			fco.a[4] = a2_8 + a2_7 * a1_5 + a2_6 * a1_6 + a2_5 * a1_7 + a1_8 ;
			fco.a[5] = a2_8 * a1_5 + a2_7*a1_6 + a2_6*a1_7 + a2_5*a1_8;
			fco.a[6] = a2_8*a1_6 + a2_7*a1_7 + a2_6*a1_8  ;
			fco.a[7] = a2_8*a1_7+a2_7*a1_8 ;
			fco.a[8] = a1_8*a2_8;

			return fco;
		}

		public static FilterCoefficient EighthOrderButterworth(XPFilterType type, double fc , double sr)
		{
			double wc     = 2 * fc/sr; 

			Complex[] zeros ;
			Complex[] poles = new Complex[8];
			// Unit-circle poles at 101.25°, 123.75°, 146.25° and 168.75° in slots 0 to 3, with
			// their conjugates in slots 7 down to 4.
			poles[0].Real = -Math.Cos(78.75/180.0*Math.PI);
			poles[0].Imaginary = Math.Sin(78.75/180.0*Math.PI);
			poles[1].Real = -Math.Cos(56.25/180.0*Math.PI);
			poles[1].Imaginary = Math.Sin(56.25/180.0*Math.PI);
			poles[2].Real = -Math.Cos(33.75/180.0*Math.PI);
			poles[2].Imaginary = Math.Sin(33.75/180.0*Math.PI);
			poles[3].Real = -Math.Cos(11.25/180.0*Math.PI);
			poles[3].Imaginary = Math.Sin(11.25/180.0*Math.PI);
			poles[4].Real = -Math.Cos(11.25/180.0*Math.PI);
			poles[4].Imaginary = -Math.Sin(11.25/180.0*Math.PI);
			poles[5].Real = -Math.Cos(33.75/180.0*Math.PI);
			poles[5].Imaginary = -Math.Sin(33.75/180.0*Math.PI);
			poles[6].Real = -Math.Cos(56.25/180.0*Math.PI);
			poles[6].Imaginary = -Math.Sin(56.25/180.0*Math.PI);
			poles[7].Real = -Math.Cos(78.75/180.0*Math.PI);
			poles[7].Imaginary = -Math.Sin(78.75/180.0*Math.PI);

			double gain = 1;
			double k    = 2;
			double wa   = 2*k*Math.Tan( Math.PI * wc / k);       // 从数字系统变为模拟系统时的计算公式，双线性变换的逆运算

			if (type == XPFilterType.LowPass)
			{
				gain       = Math.Pow(wa,8);      // 一阶巴护斯华滤波器对应与matlab函数中的 a， 二阶对应 Math.Pow(wa,2)
				poles[0]   = wa * poles[0];
				poles[1]   = wa * poles[1];
				poles[2]   = wa * poles[2];
				poles[3]   = wa * poles[3];
				poles[4]   = wa * poles[4];
				poles[5]   = wa * poles[5];
				poles[6]   = wa * poles[6];
				poles[7]   = wa * poles[7];

				zeros      = null;
			}
			else if (type == XPFilterType.HighPass)
			{
				gain       = 1;
				zeros      = new Complex[8];
				poles[0]   = wa/poles[0];
				poles[1]   = wa/poles[1];
				poles[2]   = wa/poles[2];
				poles[3]   = wa/poles[3];
				poles[4]   = wa/poles[4];
				poles[5]   = wa/poles[5];
				poles[6]   = wa/poles[6];
				poles[7]   = wa/poles[7];
			}
			else
			{
				throw new Exception("FilterCoefficient.EighthOrderButterworth()...filter type 错误!");
			}
            
			double wa1   = 2*k;										 // 模拟系统转换到数字系统 （双线性变换）
			Complex[] T_zeros = new Complex[8], T_poles = new Complex[8];
			double T_gain = 0;

			if( zeros != null )
			{
				T_zeros[0] = (wa1 + zeros[0]) / (wa1 - zeros[0]);
				T_zeros[1] = (wa1 + zeros[1]) / (wa1 - zeros[1]);
				T_zeros[2] = (wa1 + zeros[2]) / (wa1 - zeros[2]);
				T_zeros[3] = (wa1 + zeros[3]) / (wa1 - zeros[3]);
				T_zeros[4] = (wa1 + zeros[4]) / (wa1 - zeros[4]);
				T_zeros[5] = (wa1 + zeros[5]) / (wa1 - zeros[5]);
				T_zeros[6] = (wa1 + zeros[6]) / (wa1 - zeros[6]);
				T_zeros[7] = (wa1 + zeros[7]) / (wa1 - zeros[7]);
				T_poles[0] = (wa1 + poles[0]) / (wa1 - poles[0]);
				T_poles[1] = (wa1 + poles[1]) / (wa1 - poles[1]);
				T_poles[2] = (wa1 + poles[2]) / (wa1 - poles[2]);
				T_poles[3] = (wa1 + poles[3]) / (wa1 - poles[3]);
				T_poles[4] = (wa1 + poles[4]) / (wa1 - poles[4]);
				T_poles[5] = (wa1 + poles[5]) / (wa1 - poles[5]);
				T_poles[6] = (wa1 + poles[6]) / (wa1 - poles[6]);
				T_poles[7] = (wa1 + poles[7]) / (wa1 - poles[7]);

				T_gain     = gain * ((wa1-zeros[0])*(wa1-zeros[1])*(wa1-zeros[2])*(wa1-zeros[3])*(wa1-zeros[4])*(wa1-zeros[5])*(wa1-zeros[6])*(wa1-zeros[7]) /
					((wa1-poles[0])*(wa1-poles[1])*(wa1-poles[2])*(wa1-poles[3])*(wa1-poles[4])*(wa1-poles[5])*(wa1-poles[6])*(wa1-poles[7]))).Real;
			}
			else
			{				
				T_zeros[0].Real = -1;
				T_zeros[1].Real = -1;
				T_zeros[2].Real = -1;
				T_zeros[3].Real = -1;
				T_zeros[4].Real = -1;
				T_zeros[5].Real = -1;
				T_zeros[6].Real = -1;
				T_zeros[7].Real = -1;
				T_poles[0]      = (wa1+poles[0])/(wa1-poles[0]);
				T_poles[1]      = (wa1+poles[1])/(wa1-poles[1]);
				T_poles[2]      = (wa1+poles[2])/(wa1-poles[2]);
				T_poles[3]      = (wa1+poles[3])/(wa1-poles[3]);
				T_poles[4]      = (wa1+poles[4])/(wa1-poles[4]);
				T_poles[5]      = (wa1+poles[5])/(wa1-poles[5]);
				T_poles[6]      = (wa1+poles[6])/(wa1-poles[6]);
				T_poles[7]      = (wa1+poles[7])/(wa1-poles[7]);

				T_gain          = gain * (new Complex(1,0)/((wa1-poles[0])*(wa1-poles[1])*(wa1-poles[2])*(wa1-poles[3])
					*(wa1-poles[4])*(wa1-poles[5])*(wa1-poles[6])*(wa1-poles[7]))).Real;
			}

			FilterCoefficient fco = new FilterCoefficient(8);

			fco.b[0] =  T_gain;
			fco.b[1] = -T_gain * ( T_zeros[0].Real * 8 );
			fco.b[2] =  T_gain * ( 28 * T_zeros[0].Real * T_zeros[0].Real );
			fco.b[3] = -T_gain * ( 56 * T_zeros[0].Real * T_zeros[0].Real * T_zeros[0].Real );
			fco.b[4] =  T_gain * ( 70 * T_zeros[0].Real * T_zeros[0].Real *T_zeros[0].Real *T_zeros[0].Real );
			fco.b[5] = -T_gain * ( 56 * T_zeros[0].Real * T_zeros[0].Real *T_zeros[0].Real *T_zeros[0].Real * T_zeros[0].Real );
			fco.b[6] =  T_gain * ( 28 * T_zeros[0].Real * T_zeros[0].Real *T_zeros[0].Real *T_zeros[0].Real * T_zeros[0].Real * T_zeros[0].Real);
			fco.b[7] = -T_gain * ( 8 * T_zeros[0].Real * T_zeros[0].Real *T_zeros[0].Real *T_zeros[0].Real * T_zeros[0].Real * 
				T_zeros[0].Real * T_zeros[0].Real );
			fco.b[8] =  T_gain * ( T_zeros[0].Real * T_zeros[0].Real *T_zeros[0].Real *T_zeros[0].Real * T_zeros[0].Real * T_zeros[0].Real
				* T_zeros[0].Real * T_zeros[0].Real );

			double p0_p4 = T_poles[0].Real*T_poles[0].Real + T_poles[0].Imaginary*T_poles[0].Imaginary;
			double p1_p5 = T_poles[1].Real*T_poles[1].Real + T_poles[1].Imaginary*T_poles[1].Imaginary;
			double p2_p6 = T_poles[2].Real*T_poles[2].Real + T_poles[2].Imaginary*T_poles[2].Imaginary;
			double p3_p7 = T_poles[3].Real*T_poles[3].Real + T_poles[3].Imaginary*T_poles[3].Imaginary;

			double a1_8 = p0_p4 * p1_p5;
			double a1_7 = -2*( T_poles[0].Real*p1_p5 + T_poles[1].Real*p0_p4 );
			double a1_6 = 4*T_poles[0].Real*T_poles[1].Real + p0_p4 + p1_p5;
			double a1_5 = -2 * ( T_poles[0].Real + T_poles[1].Real );

			double a2_8 = p2_p6 * p3_p7;
			double a2_7 = -2 * ( T_poles[2].Real*p3_p7 + T_poles[3].Real*p2_p6 );
			double a2_6 = 4*T_poles[2].Real*T_poles[3].Real + p2_p6 + p3_p7;
			double a2_5 = -2 * ( T_poles[2].Real + T_poles[3].Real );

			fco.a[0] =  1;
			fco.a[1] = a2_5 + a1_5 ;
			fco.a[2] = a2_6 + a1_5 * a2_5 + a1_6 ;
			fco.a[3] = a2_7 + a2_6 * a1_5 + a2_5 * a1_6 + a1_7 ;
			fco.a[4] = a2_8 + a2_7 * a1_5 + a2_6 * a1_6 + a2_5 * a1_7 + a1_8 ;
			fco.a[5] = a2_8 * a1_5 + a2_7*a1_6 + a2_6*a1_7 + a2_5*a1_8;
			fco.a[6] = a2_8*a1_6 + a2_7*a1_7 + a2_6*a1_8  ;
			fco.a[7] = a2_8*a1_7+a2_7*a1_8 ;
			fco.a[8] = a1_8*a2_8;

			return fco;
		}

		public static FilterCoefficient EighthOrderLinkwitzRiley(XPFilterType type, double fc , double sr)
		{
			// Squares the fourth-order Butterworth response. The type check happens inside that
			// call.
			FilterCoefficient t = FilterCoefficient.FourthOrderButterworth(type , fc , sr);

			FilterCoefficient f = new FilterCoefficient( 8 );

			f.b[0] = t.b[0] * t.b[0];
			f.b[1] = 2 * t.b[0]*t.b[1];
			f.b[2] = 2*t.b[0]*t.b[2] + t.b[1]*t.b[1];
			// Coefficient n sums t_i·t_j over i + j = n: each mixed product appears twice and each
			// square once, and the sums run up to index 4 of t.
			f.b[3] = 2*(t.b[0]*t.b[3] + t.b[1]*t.b[2]);
			f.b[4] = 2*(t.b[0]*t.b[4]+t.b[1]*t.b[3]) + t.b[2]*t.b[2];
			f.b[5] = 2*(t.b[1]*t.b[4]+t.b[2]*t.b[3]);
			f.b[6] = 2*t.b[2]*t.b[4] + t.b[3]*t.b[3];
			f.b[7] = 2*t.b[3]*t.b[4];
			f.b[8] = t.b[4]*t.b[4];

			f.a[0] = t.a[0] *t.a[0];
			f.a[1] = 2*t.a[0]*t.a[1];
			f.a[2] = 2*t.a[0]*t.a[2] + t.a[1]*t.a[1];
			f.a[3] = 2*(t.a[0]*t.a[3] + t.a[1]*t.a[2]);
			f.a[4] = 2*(t.a[0]*t.a[4]+t.a[1]*t.a[3]) + t.a[2]*t.a[2];
			f.a[5] = 2*(t.a[1]*t.a[4]+t.a[2]*t.a[3]);
			f.a[6] = 2*t.a[2]*t.a[4] + t.a[3]*t.a[3];
			f.a[7] = 2*t.a[3]*t.a[4];
			f.a[8] = t.a[4]*t.a[4];

			return f;
		}
		#endregion
	}
}
