/*
 * Holds five second hand shapes, each in a plain version and a C version that adds a filled hub
 * circle of radius 4 at the centre. Every class owns its pen and brush, built from foreColor by
 * MakeResources. Each builds its shape paths once in the constructor and draws them in DoPaint.
 * The C versions decide whether the hub exists only after the base constructor has run, through
 * the showMiddleCircle flag and BaseInit.
 */
using System.Drawing;
using System.Drawing.Drawing2D;


namespace PrilaZo.ClockFacesComp.ClockFaces.NSParts
{
	internal class SecondPointerX01 : SecondPointer
	{

		Pen forePen;
		Brush br;

		GraphicsPath path;

		/// <summary>
		/// This stays null unless BaseInit runs with showMiddleCircle true, so Dispose and DoPaint
		/// both check for null.
		/// </summary>
		MiddleCircle01 middleCircle;
		protected bool showMiddleCircle = false;

		public SecondPointerX01()
			: base()
		{
			MakeResources(false);

			path = new GraphicsPath();


			float x1 = 56f;
			float x2 = 0;
			float y = 0;

			path.AddLine(new PointF(x2, y), new PointF(x1, y));

		}

		/// <summary>
		/// This must run after showMiddleCircle is set. The flag's false initialiser and the base
		/// constructor run before a derived constructor body, so calling BaseInit earlier would
		/// never create the hub.
		/// </summary>
		protected void BaseInit(){
			if (showMiddleCircle) middleCircle = new MiddleCircle01();
		}


		protected override void MakeResources(bool dispose)
		{
			// With true, the old pen and brush are freed before new ones are made. The constructor
			// passes false.
			if (dispose) DisposeRes();

			forePen = new Pen(foreColor, 1.0f);
			br = new SolidBrush(foreColor);
		}



		private void DisposeRes()
		{
			forePen.Dispose();
			br.Dispose();
		}



		internal override void Dispose()
		{
			base.Dispose();

			path.Dispose();

			if (middleCircle != null) middleCircle.Dispose();


			DisposeRes();
		}


		internal override void DoPaint(Graphics g)
		{
			// The pen is made 1.0 wide but is widened to 2.204 before every draw.
			forePen.Width = 2.204f;

			g.DrawPath(forePen, path);


			if (middleCircle != null)
			{
				g.FillPath(br, middleCircle.Path);
			}

		}
		
	}

	internal class SecondPointerX01C : SecondPointerX01{


		public SecondPointerX01C() : base(){
			
			// This sets the flag only after the base constructor has finished, and then calls
			// BaseInit to create the hub.
			showMiddleCircle = true;
			BaseInit();
		}




	}


	internal class SecondPointerX02 : SecondPointer
	{

		Pen forePen;
		Brush br;

		GraphicsPath path;

		MiddleCircle01 middleCircle;
		protected bool showMiddleCircle = false;

		public SecondPointerX02()
			: base()
		{
			MakeResources(false);

			path = new GraphicsPath();

			float x1 = 56f;
			// x2 = 8 × 56 / 10 = 44.8, so only the outer part of the hand, from 44.8 to 56, is
			// drawn.
			float x2 = 8 * x1 / 10;
			float y = 0;



			path.StartFigure();
			path.AddLine(new PointF(x2, y), new PointF(x1, y));

		}

		protected void BaseInit(){
			if (showMiddleCircle) middleCircle = new MiddleCircle01();
		}


		protected override void MakeResources(bool dispose)
		{
			if (dispose) DisposeRes();

			forePen = new Pen(foreColor, 1.0f);
			br = new SolidBrush(foreColor);
		}



		private void DisposeRes()
		{
			forePen.Dispose();
			br.Dispose();
		}



		internal override void Dispose()
		{
			base.Dispose();

			path.Dispose();

			if (middleCircle != null) middleCircle.Dispose();


			DisposeRes();
		}


		internal override void DoPaint(Graphics g)
		{
			forePen.Width = 2.204f;

			g.DrawPath(forePen, path);


			if (middleCircle != null)
			{
				g.FillPath(br, middleCircle.Path);
			}

		}
		
	}

	internal class SecondPointerX02C : SecondPointerX02{


		public SecondPointerX02C() : base(){
			
			// This sets the flag after base construction, then calls BaseInit so the hub is
			// created.
			showMiddleCircle = true;
			BaseInit();
		}




	}


	internal class SecondPointerX03 : SecondPointer
	{

		Pen forePen;
		Brush br;

		GraphicsPath path;

		MiddleCircle01 middleCircle;
		protected bool showMiddleCircle = false;

		public SecondPointerX03()
			: base()
		{
			MakeResources(false);

			path = new GraphicsPath();

			float x1 = 56f;
			float x2 = 0;
			float y = 0;
			// d = 56 − 15 = 41 and r = 3.48, so the circle spans x 41 to 47.96 on the line.
			float d = x1 - 15f;
			float r = 6.96f / 2f;



			path.StartFigure();
			path.AddLine(new PointF(x2, y), new PointF(x1, y));

			path.StartFigure();
			path.AddEllipse(d, y -r, r*2, r*2);

		}

		protected void BaseInit(){
			if (showMiddleCircle) middleCircle = new MiddleCircle01();
		}


		protected override void MakeResources(bool dispose)
		{
			if (dispose) DisposeRes();

			// This pen's width of 2.204 is fixed at creation and DoPaint does not change it.
			forePen = new Pen(foreColor, 2.204f);
			br = new SolidBrush(foreColor);
		}



		private void DisposeRes()
		{
			forePen.Dispose();
			br.Dispose();
		}



		internal override void Dispose()
		{
			base.Dispose();

			path.Dispose();

			if (middleCircle != null) middleCircle.Dispose();


			DisposeRes();
		}


		internal override void DoPaint(Graphics g)
		{

			g.DrawPath(forePen, path);
			// The fill only solidifies the circle, because the line has no area.
			g.FillPath(br, path);


			if (middleCircle != null)
			{
				g.FillPath(br, middleCircle.Path);
			}

		}
		
	}

	internal class SecondPointerX03C : SecondPointerX03{


		public SecondPointerX03C() : base(){
			
			// This sets the flag after base construction, then calls BaseInit so the hub is
			// created.
			showMiddleCircle = true;
			BaseInit();
		}




	}
	



	internal class SecondPointerX04 : SecondPointer
	{

		Pen forePen;
		Brush br;

		GraphicsPath path;

		MiddleCircle01 middleCircle;
		protected bool showMiddleCircle = false;

		public SecondPointerX04()
			: base()
		{
			MakeResources(false);

			path = new GraphicsPath();

			float x1 = 56f;
			float x2 = 0;
			float y = 0;
			float d = x1 - 15f;
			float r = 6.96f / 2f;



			path.StartFigure();
			path.AddLine(new PointF(x2, y), new PointF(x1, y));

			path.StartFigure();
			// This square has side 6.96 and spans x 41 to 47.96, centred on the line where X03
			// puts its circle.
			path.AddRectangle(new RectangleF(d, y -r, r*2, r*2));

		}

		protected void BaseInit(){
			if (showMiddleCircle) middleCircle = new MiddleCircle01();
		}


		protected override void MakeResources(bool dispose)
		{
			if (dispose) DisposeRes();

			forePen = new Pen(foreColor, 2.204f);
			br = new SolidBrush(foreColor);
		}



		private void DisposeRes()
		{
			forePen.Dispose();
			br.Dispose();
		}



		internal override void Dispose()
		{
			base.Dispose();

			path.Dispose();

			if (middleCircle != null) middleCircle.Dispose();


			DisposeRes();
		}


		internal override void DoPaint(Graphics g)
		{

			g.DrawPath(forePen, path);
			g.FillPath(br, path);


			if (middleCircle != null)
			{
				g.FillPath(br, middleCircle.Path);
			}

		}
		
	}

	internal class SecondPointerX04C : SecondPointerX04{


		public SecondPointerX04C() : base(){
			
			// This sets the flag after base construction, then calls BaseInit so the hub is
			// created.
			showMiddleCircle = true;
			BaseInit();
		}




	}


	internal class SecondPointerX05 : SecondPointer
	{

		Pen forePen;
		Brush br;

		GraphicsPath path01;
		GraphicsPath path02;

		MiddleCircle01 middleCircle;
		protected bool showMiddleCircle = false;

		public SecondPointerX05()
			: base()
		{
			MakeResources(false);

			path01 = new GraphicsPath();
			path02 = new GraphicsPath();

			float x1 = 56f;
			// x2 = 2 × 56 / 3 ≈ 37.33 and r = 4.64. So path01 runs from 0 to 37.33, the ring spans
			// x 37.33 to 46.61, and the tail runs from 46.61 to 56.
			float x2 = 2 * x1 / 3;
			float y = 0;
			float r = 9.28f / 2f;



			path01.AddLine(new PointF(0f, y), new PointF(x2, y));


			path02.StartFigure();
			path02.AddEllipse(x2, y - r, r * 2f, r * 2f);
			// A separate figure keeps the ring and the tail from being joined by a connecting
			// segment.
			path02.StartFigure();
			path02.AddLine(new PointF(x2 + r*2, y), new PointF(x1, y));

		}

		protected void BaseInit(){
			if (showMiddleCircle) middleCircle = new MiddleCircle01();
		}


		protected override void MakeResources(bool dispose)
		{
			if (dispose) DisposeRes();

			forePen = new Pen(foreColor, 1.16f);
			br = new SolidBrush(foreColor);
		}



		private void DisposeRes()
		{
			forePen.Dispose();
			br.Dispose();
		}



		internal override void Dispose()
		{
			base.Dispose();

			path01.Dispose();
			path02.Dispose();

			if (middleCircle != null) middleCircle.Dispose();


			DisposeRes();
		}


		internal override void DoPaint(Graphics g)
		{

			// One pen draws both paths: the inner shaft at 3.306, then the ring and tail at 2.204.
			// Each width must be set before its draw.
			forePen.Width = 3.306f;
			g.DrawPath(forePen, path01);

			forePen.Width = 2.204f;
			g.DrawPath(forePen, path02);


			if (middleCircle != null)
			{
				g.FillPath(br, middleCircle.Path);
			}

		}

		
	}

	internal class SecondPointerX05C : SecondPointerX05{


		public SecondPointerX05C() : base(){
			
			showMiddleCircle = true;
			// This sets the flag after base construction, then calls BaseInit so the hub is
			// created.
			BaseInit();
		}




	}





}
