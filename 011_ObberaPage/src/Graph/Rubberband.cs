//****************************************************************************
///<summary>
/// Class Rubberband
///</summary>
//****************************************************************************
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Obbera.Page.Graph
{
	///<summary><c>Rubberband</c> draws lines and rectangles inverted on the screen, so drawing the
	///same figure a second time removes it again (zoom rectangle and crosshair of TGraph).</summary>
	public class Rubberband
	{
		const int R2_NOT = 6;
		const int NULL_BRUSH = 5;

		[DllImport( "gdi32.dll" )]
		static extern int SetROP2( IntPtr hdc, int fnDrawMode );
		[DllImport( "gdi32.dll" )]
		static extern bool MoveToEx( IntPtr hdc, int x, int y, IntPtr lpPoint );
		[DllImport( "gdi32.dll" )]
		static extern bool LineTo( IntPtr hdc, int x, int y );
		[DllImport( "gdi32.dll" )]
		static extern bool Rectangle( IntPtr hdc, int left, int top, int right, int bottom );
		[DllImport( "gdi32.dll" )]
		static extern IntPtr GetStockObject( int fnObject );
		[DllImport( "gdi32.dll" )]
		static extern IntPtr SelectObject( IntPtr hdc, IntPtr hgdiobj );

		///<summary>Inverts the pixels on the line from (x1, y1) to (x2, y2).</summary>
		public void DrawXORLine( Graphics g, int x1, int y1, int x2, int y2 )
		{
			IntPtr hdc = g.GetHdc();
			try
			{
				int oldMode = SetROP2( hdc, R2_NOT );
				MoveToEx( hdc, x1, y1, IntPtr.Zero );
				LineTo( hdc, x2, y2 );
				SetROP2( hdc, oldMode );
			}
			finally
			{
				g.ReleaseHdc( hdc );
			}
		}

		///<summary>Inverts the pixels on the outline of the rectangle between the two corners,
		///which may be given in any order.</summary>
		public void DrawXORRectangle( Graphics g, int left, int top, int right, int bottom )
		{
			IntPtr hdc = g.GetHdc();
			try
			{
				int oldMode = SetROP2( hdc, R2_NOT );
				IntPtr oldBrush = SelectObject( hdc, GetStockObject( NULL_BRUSH ) );
				Rectangle( hdc, Math.Min( left, right ), Math.Min( top, bottom ), Math.Max( left, right ), Math.Max( top, bottom ) );
				SelectObject( hdc, oldBrush );
				SetROP2( hdc, oldMode );
			}
			finally
			{
				g.ReleaseHdc( hdc );
			}
		}
	}
}
