/*
 * Draws 60 dial marks as filled, outlined squares. It keeps one square path per size at radius
 * 64.5 on the x axis and rotates the transform 6 degrees between marks instead of moving points.
 * It owns its brush and pen, both built from foreColor.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	internal class NumbersX04 : Numbers
	{

		Brush br;

		Pen pen;

		GraphicsPath path01;
		GraphicsPath path02;
		GraphicsPath path03;


		public NumbersX04()
			: base()
		{
			MakeResources(false);

			path01 = new GraphicsPath();
			path02 = new GraphicsPath();
			path03 = new GraphicsPath();

			DefineLargeNumbers01();
			DefineLargeNumbers02();
			DefineSmallNumbers();
		}



		protected override void MakeResources(bool dispose)
		{
			// With true, the old brush and pen are freed before being replaced. The constructor
			// passes false because nothing exists yet.
			if (dispose) DisposeRes();

			br = new SolidBrush(foreColor);

			// A pen of 1.16 centred on each square's edge grows every mark by 0.58 per side.
			pen = new Pen(foreColor, 1.16f);
		}



		private void DisposeRes()
		{
			br.Dispose();
			pen.Dispose();
		}


		internal override void Dispose()
		{
			base.Dispose();

			path01.Dispose();
			path02.Dispose();
			path03.Dispose();

			DisposeRes();
		}


		/// <summary>
		/// Each of these methods adds one square centred on (64.5, 0). The sides are 4.64 here,
		/// 6.96 in path03 and 1.16 in path02.
		/// </summary>
		private void DefineLargeNumbers01()
		{
			float r = 2.32f;

			float d = 2f * r;
			float x = 64.5f - r;
			float y = 0f - r;

			path01.AddRectangle(new RectangleF(x, y, d, d));
		}


		private void DefineLargeNumbers02()
		{
			float r = 3.48f;

			float d = 2f * r;
			float x = 64.5f - r;
			float y = 0f - r;

			path03.AddRectangle(new RectangleF(x, y, d, d));
		}

		private void DefineSmallNumbers()
		{
			float r = 0.58f;

			float d = 2f * r;
			float x = 64.5f - r;
			float y = 0f - r;

			path02.AddRectangle(new RectangleF(x, y, d, d));
		}


		internal override void DoPaint(Graphics g, AnaScaler anaScaler, float hoursScaled, float minutesScaled, float secondesScaled)
		{

			// The scaler's matrix is cloned so these rotations don't change it, and the clone is
			// disposed at the end. The -90 degree turn moves the first mark from the +x axis to
			// the top.
			Matrix m = anaScaler.BaseScaleMatrix.Clone();
			m.Rotate(-90f);

			// i runs from 0 to 708 in steps of 12, making 60 passes. i % 5 == 0 holds for every
			// fifth pass (12 marks), and i % 180 == 0 holds at passes 0, 15, 30 and 45, the marks
			// at -90, 0, 90 and 180 degrees.
			for (int i = 0; i < 720; i += 12)
			{
				g.ResetTransform();
				g.Transform = m;

				if (i % 5 == 0)
				{

					if (i % 180 == 0)
					{
						g.FillPath(br, path03);
						g.DrawPath(pen, path03);
					}
					else
					{
						g.FillPath(br, path01);
						g.DrawPath(pen, path01);
					}


				}
				else
				{
					if (showMinutePoints)
					{

						g.FillPath(br, path02);
						g.DrawPath(pen, path02);
					}
				}

				m.Rotate(6f);
			}


			// This leaves the Graphics on the identity transform for whatever paints next.
			g.ResetTransform();

			m.Dispose();
		}
	}
}
