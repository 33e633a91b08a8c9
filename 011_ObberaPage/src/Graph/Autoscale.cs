/*
 * Computes rounded axis limits around a data interval. The constructor picks a span of 2, 5 or 10
 * times a power of ten, at least 100 times the precision. It centres the window, snaps it to
 * tenths of that span and widens it once if the data still falls outside. It then shifts the
 * window by whole tenths so the minimum lands on zero or a round value. Min and Max only read the
 * result.
 */
using System;

namespace Obbera.Page.Graph
{
	public class Autoscale
	{
		private double m_dMin;
		private double m_dMax;

		public Autoscale(double dMin, double dMax, double dPrecision)
		{
			double dLogarithmic, dRange, dRasterabstand;

			bool bExecuteLoop = true;
			while (true)
			{
				dRange = dMax - dMin;
				if (dRange <= 0)
				{
					dRange = dPrecision;
				}
				// For a range of 37, log10 is about 1.57, so the exponent is 1 and dTemp is 37,
				// which selects 5 and a span of 50.
				dLogarithmic = Math.Round(Math.Log10(dRange) - 0.5001);
				double dTemp = (10 * dRange) / Math.Pow(10, dLogarithmic);
				double dQuotient = 0;
				if (dTemp <= 20)
				{
					dQuotient = 2;
				}
				else
				{
					if (dTemp <= 50)
					{
						dQuotient = 5;
					}
					else
					{
						dQuotient = 10;
					}
				}
				dRasterabstand = dQuotient * Math.Pow(10.0, dLogarithmic);
				if (dRasterabstand < (100 * dPrecision))
				{
					dRasterabstand = 100 * dPrecision;
				}
				m_dMin = dMin + (dRange / 2) - (dRasterabstand / 2);
				m_dMin = 0.1 * dRasterabstand * (int)((10 * m_dMin) / dRasterabstand);
				m_dMax = m_dMin + dRasterabstand;
				// The widening runs at most once, because the second pass always reaches the
				// break.
				if (bExecuteLoop && ((dMin < m_dMin) || (dMax > m_dMax)))
				{
					bExecuteLoop = false;
					if (dMin < m_dMin)
					{
						dMin -= 0.1 * dRasterabstand;
					}
					if (dMax > m_dMax)
					{
						dMax += 0.1 * dRasterabstand;
					}
				}
				else
				{
					break;
				}
			}
			//ueber y Werte optimieren
			int nBest = -1;
			int nBestSoFar = 0;
			for (int nDiff = -9; nDiff < 10; nDiff++)
			{
				double dTestMin = m_dMin - nDiff * dRasterabstand / 10.0;
				double dTestMax = m_dMax - nDiff * dRasterabstand / 10.0;
				int nThis = 0;
				if ((dMin <= dTestMin) || (dMax >= dTestMax))
				{
					continue;
				}
				// A zero minimum wins at once. Otherwise a minimum on a whole span scores 2 and
				// one on a half span scores 1. The first fitting shift beats no fit, and with no
				// fitting shift the window stays unshifted.
				if (dTestMin == 0.0)
				{
					nBestSoFar = nDiff;
					break;
				}
				if (dTestMin < 0.0)
				{
					dTestMin = -dTestMin;
				}//damit auch negative Punkte besser gefunden werden
				int nRasterabstanden = (int)(Math.Round((10 * dTestMin) / dRasterabstand) + 0.5);
				if ((nRasterabstanden % 10) == 0)
				{
					nThis = 2;
				}
				if ((nRasterabstanden % 10) == 5)
				{
					nThis = 1;
				}
				if (nThis > nBest)
				{
					nBest = nThis;
					nBestSoFar = nDiff;
				}
			}
			m_dMin -= nBestSoFar * dRasterabstand / 10.0;
			m_dMax -= nBestSoFar * dRasterabstand / 10.0;
		}

		public double Min
		{
			get
			{ return m_dMin; }
		}

		public double Max
		{
			get { return m_dMax; }
		}
	}
}
