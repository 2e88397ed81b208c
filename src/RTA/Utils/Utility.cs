/*
 * Static helpers for double sample buffers and copies: appending a block to the end of a
 * fixed-size buffer, keeping only the newest values, pulling one channel out of interleaved
 * stereo, and copying arrays and lists with null passed through.
 */
using System;
using GARDENIA.RTA.Core;
using System.Drawing;
using System.Collections.Generic;

namespace GARDENIA.RTA.Utils
{
	public class Utility
	{
		public static void CopyData2ArrayEnd(double[] source, double[] dest)
		{
			// Shifts dest left by source.Length elements and writes source into the freed tail, so
			// the oldest values drop off; BlockCopy counts bytes, 8 per double. E.g. dest
			// [1,2,3,4,5] with source [9,8] becomes [3,4,5,9,8]. source must not be longer than
			// dest.
			double[] temp = new double[dest.Length];
			//shift 
			Buffer.BlockCopy(dest,source.Length*8,temp,0,(dest.Length-source.Length)*8);
			//insert
			Buffer.BlockCopy(source, 0, temp, (dest.Length-source.Length)*8, source.Length*8);
			//copy
			Buffer.BlockCopy(temp,0,dest,0,dest.Length*8);
		}

		public static double[] CutData(double[] source, int maxLength)
		{
			// Keeps the last maxLength values, starting at byte (Length-maxLength)*8; e.g. length
			// 10, max 4 copies elements 6 to 9. Input that is not longer comes back as the same
			// array, not a copy.
			if (source.Length > maxLength)
			{	
				double[] buffer = new double[maxLength];  
				int sourcePosition = (source.Length-maxLength)*8;
				int count = maxLength * 8;
				Buffer.BlockCopy(source, sourcePosition, buffer, 0, count); 
				return buffer;
			}
			else
			{
				return source;
			}
		}	
		
		public static double[] ExtractMonoFromStereo(double[] stereoData,AudioChannel channel)
		{
            int stereoLength = stereoData.Length/2;
			double[] monoData = new double[ stereoLength ];
			int channelOffset = (int)channel;
			for (int i=0; i<stereoLength; i++)
			{
                // Reads one value per interleaved pair: offset 1 on [L0,R0,L1,R1] gives [R0,R1];
                // an odd trailing value is dropped.
                monoData[i] = stereoData[ i*2 + channelOffset ];
			}
			return monoData;
		}

        //Deep Copy Rectangle Array
        public static Rectangle[] CopyRectArray(Rectangle[] source)
        {
            if (source != null)
            {
                Rectangle[] output = (Rectangle[])source.Clone();
                return output;
            }
            else
            {
                return null;
            }
        }

        //Deep Copy List
        public static List<int> CopyList(List<int> source)
        {
            if (source == null)
                return null;
            List<int> output = new List<int>(source);
            return output;
        }

        //Deep Copy Array
        public static double[] CopyArray(double[] source)
        {
            if (source == null)
                return null;
            double[] output = (double[])source.Clone();
            return output;
        }
	}

}
