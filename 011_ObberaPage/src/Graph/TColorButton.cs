//****************************************************************************
///<summary>
/// Class TColorButton
///</summary>
//****************************************************************************
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obbera.Page.Graph
{
	///<summary><c>TColorButton</c> shows a colour and lets the user pick another one in the colour
	///dialog when clicked (colour column of TGraphDialog).</summary>
	public class TColorButton : Button
	{
		///<summary>The colour shown on the button.</summary>
		public Color ColorButton
		{
			get { return BackColor; }
			set { BackColor = value; }
		}

		protected override void OnClick( EventArgs e )
		{
			base.OnClick( e );
			using ( ColorDialog dialog = new ColorDialog() )
			{
				dialog.Color = ColorButton;
				if ( dialog.ShowDialog( this ) == DialogResult.OK )
				{
					ColorButton = dialog.Color;
				}
			}
		}
	}
}
