/*
 * A horizontal rule control that paints a grey line with a white line under it for an etched look.
 * Its height is kept at 2 by both the default size and the Width setter.
 */
using System.Drawing;

namespace EltaLix.Controls
{
	public class EtchedLine : System.Windows.Forms.Control
	{

		public EtchedLine()
		{
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			Graphics g = pe.Graphics;
			using (Pen p = new Pen(Color.FromArgb(128, 128, 128)))
			{
				g.DrawLine(p, new Point(0, 0), new Point(this.Width, 0));
			}
			g.DrawLine(Pens.White, new Point(0, 1), new Point(this.Width, 1));

			base.OnPaint(pe);
		}

		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				return new Size(75, 2);
			}
		}

		/// <summary>
		/// This hides Control.Width, so setting Width through this type also resets the height to
		/// 2.
		/// </summary>
		[System.ComponentModel.Description("Gets/Sets the width of the line")]
		[System.ComponentModel.Category("Layout")]
		[System.ComponentModel.Browsable(true)]
		public int Width
		{
			get
			{
				return this.Size.Width;
			}
			set
			{
				this.Size = new Size(value, 2);
			}
		}
	}
}
