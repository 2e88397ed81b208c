/*
 * Holds one window coefficient per sample and multiplies a signal by them. Setting wf always
 * recomputes the coefficients through SignalWindowHelper.UpdateWindow, which runs one routine per
 * window type and overwrites _win for the current length. The constructor sets wf through that
 * setter, so a new window starts rectangular with every coefficient 1. The factory class only
 * wraps the constructor.
 */
using System;
//============================================================
using RealType = System.Double;
using IntType = System.Int32;



namespace GARDENIA.RTA.Core
{
    //window function class
    public class SignalWindow
    {
        /// <summary>
        /// Public, so writes here bypass wf and are overwritten at the next wf assignment.
        /// </summary>
        public RealType[] _win;
        WindowFunction _wf;

        //window function
        public WindowFunction wf
        {
            get { return _wf; }
            // Assigning any value, even the current one, recomputes every coefficient.
            set
            {
                _wf = value;
                SignalWindowHelper.UpdateWindow(this);
            }
        }

        //window legnth
        public IntType length { get; private set; }

        //constructor
        public SignalWindow(IntType window_length)
        {
            length = window_length;
            // _win must exist before wf is set, because the setter fills it.
            _win = new RealType[window_length];

            // set default
            wf = WindowFunction.RectangleWindow;
        }

        //make windowing
        public void SignalWindowing(RealType[] signal)
        {
            // Rectangular coefficients are all 1, so multiplying would change nothing. For other
            // windows, signal must hold at least length samples.
            if (_wf == WindowFunction.RectangleWindow) return;

            // do windowing
            for (int i = 0; i < length; ++i)
            {
                signal[i] *= _win[i];
            }
        }

        //helper class of Window Function
        public class SignalWindowHelper
        {
            #region - Balackman-Harris Window Coefficient -

            const double BLACKMANHARRIS_A0 = 0.35875;
            const double BLACKMANHARRIS_A1 = 0.48829;
            const double BLACKMANHARRIS_A2 = 0.14128;
            const double BLACKMANHARRIS_A3 = 0.01168;

            #endregion

            #region - FlatTop Window Coefficient -

            const double FLATTOPWIN_A0 = 0.215578995;
            const double FLATTOPWIN_A1 = 0.41663158;
            const double FLATTOPWIN_A2 = 0.277263158;
            const double FLATTOPWIN_A3 = 0.083578947;
            const double FLATTOPWIN_A4 = 0.006947368;

            #endregion

            //update window coefficients
            public static void UpdateWindow(SignalWindow window)
            {
                // A value with no case here leaves _win as it was.
                switch (window.wf)
                {
                    case WindowFunction.HannWindow:
                        UpdateHannWindow(window);
                        break;

                    case WindowFunction.HammingWindow:
                        UpdateHammingWindow(window);
                        break;

                    case WindowFunction.RectangleWindow:
                        UpdateRectangleWindow(window);
                        break;

                    case WindowFunction.GaussianWindow:
                        UpdateGaussianWindow(window);
                        break;

                    case WindowFunction.BlackmanWindow:
                        UpdateBlackmanWindow(window);
                        break;

                    case WindowFunction.BlackmanHarrisWindow:
                        UpdateBlackmanHarrisWindow(window);
                        break;

                    case WindowFunction.FlatTopWindow:
                        UpdateFlatTopWindow(window);
                        break;
                }
            }

            //update coefficients (Hann window)
            static void UpdateHannWindow(SignalWindow window)
            {
                SignalWindow win = window;

                // initialize window coefficient
                for (int x = 0; x < win.length; ++x)
                {
                    // Symmetric Hann window: length 5 gives 0, 0.5, 1, 0.5, 0.
                    win._win[x] = 0.5 * (1.0 - Math.Cos(2.0 * Math.PI * x / (win.length - 1)));
                }
            }

            //update coefficients (Hamming window)
            static void UpdateHammingWindow(SignalWindow window)
            {
                SignalWindow win = window;

                // initialize window coefficient
                for (int x = 0; x < win.length; ++x)
                {
                    // Hamming window: ends at 0.08, and an odd length peaks at 1.0 in the centre.
                    win._win[x] = 0.54 - 0.46 * Math.Cos(2 * Math.PI * x / (win.length - 1));
                }
            }

            //update coefficients (rectangle window)
            static void UpdateRectangleWindow(SignalWindow window)
            {
                SignalWindow win = window;

                // initialize window coefficient
                for (int x = 0; x < win.length; ++x)
                {
                    win._win[x] = 1.0;
                }
            }

            //update coefficients (gaussian window)
            static void UpdateGaussianWindow(SignalWindow window)
            {
                SignalWindow win = window;

                RealType nn = 0;
                RealType x = 0;
                RealType x2 = 0;
                RealType alpha = 2.5;

                for (int n = 0; n < win.length; ++n)
                {
                    // An odd length centres on the middle sample. An even length puts the zero at
                    // index length/2, so its ends differ: for length 4, x is -3.33, -1.67, 0,
                    // 1.67. For length 5, x runs from -2.5 to 2.5 and the ends are exp(-3.125) ≈
                    // 0.044.
                    if ((win.length % 2) == 1)	//  length is odd
                    {
                        nn = n - (win.length - 1) / 2;
                        x = 2.0 * alpha * nn / (win.length - 1);
                    }
                    else
                    {
                        nn = n - win.length / 2;
                        x = 2.0 * alpha * nn / (win.length - 1);
                    }
                    x2 = Math.Pow(x, 2.0);
                    win._win[n] = Math.Exp(-1.0 * x2 / 2.0);
                }
            }

            //update coefficients (Blackman window)
            static void UpdateBlackmanWindow(SignalWindow window)
            {
                SignalWindow win = window;

                // initialize window coefficient
                for (int x = 0; x < win.length; ++x)
                {
                    // Ends at 0.42 - 0.50 + 0.08 = 0.
                    win._win[x] = 0.42 - 0.50 * Math.Cos(2 * Math.PI * x / (win.length - 1)) + 0.08F * Math.Cos(4 * Math.PI * x / (win.length - 1));
                }
            }

            //update coefficients (Blackman-Harris window)
            static void UpdateBlackmanHarrisWindow(SignalWindow window)
            {
                SignalWindow win = window;

                // initialize window coefficient
                for (int x = 0; x < win.length; ++x)
                {
                    // Divides by length rather than length-1, so the value is about 0.00006 at x =
                    // 0 and 1.0 at x = length/2, and it never reaches the next period's start.
                    win._win[x] = BLACKMANHARRIS_A0 - BLACKMANHARRIS_A1 * Math.Cos(2.0 * Math.PI * x / win.length) + BLACKMANHARRIS_A2 * Math.Cos(4.0 * Math.PI * x / win.length) - BLACKMANHARRIS_A3 * Math.Cos(6.0 * Math.PI * x / win.length);
                }
            }

            //update coefficients (Flat Top window)
            static void UpdateFlatTopWindow(SignalWindow window)
            {
                SignalWindow win = window;

                // initialize window coefficient
                for (int x = 0; x < win.length; ++x)
                {
                    // An odd length peaks at 1.0 at the centre, since the five coefficients sum to
                    // 1, and the ends dip to about -0.0004.
                    win._win[x] = FLATTOPWIN_A0
                        - FLATTOPWIN_A1 * Math.Cos(2 * Math.PI * x / (win.length - 1))
                        + FLATTOPWIN_A2 * Math.Cos(4 * Math.PI * x / (win.length - 1))
                        - FLATTOPWIN_A3 * Math.Cos(6 * Math.PI * x / (win.length - 1))
                        + FLATTOPWIN_A4 * Math.Cos(8 * Math.PI * x / (win.length - 1));
                }
            }
        }
    }

    //factory of SignalWindow
    public class SignalWindowFactory
    {
        /// <summary>
        /// The returned window is rectangular until wf is set.
        /// </summary>
        public static SignalWindow CreateWindowFunction(IntType length)
        {
            return new SignalWindow(length);
        }
    }
}
