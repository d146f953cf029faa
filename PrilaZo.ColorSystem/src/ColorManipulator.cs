/*
 * Holds a set of color settings (filter color and alpha, brightness, contrast, gamma, three
 * channel-pair angles, hue, saturation) and turns the matrix-relevant ones into a 5×5
 * System.Drawing ColorMatrix. Setters, Reset and SetData store values, rebuild the matrix where
 * needed, and then raise evUpdateGui so listeners can repaint. The matrix is built from a base
 * matrix for contrast, angles and brightness, onto which ColorMatOps applies hue and then
 * saturation. Equality, hashing and custom serialization all work on the settings fields only,
 * never on the listeners or the cached matrix.
 */
using System;
using System.Runtime.Serialization;

using System.Drawing.Imaging;
using System.Drawing;

namespace PrilaZo.ColorSystem
{
	/// <summary>
	/// Diese Klasse verändert die Bildparameter und wird eingesetzt, 
	/// um die ObjectListView Liste zu färben.
	/// </summary>
	[Serializable()]
	public class ColorManipulator : ISerializable {

		public delegate void DelUpdateGui();
		/// <summary>
		/// Backing delegate for evUpdateGui; every raise site reads it and checks it for null, so
		/// raising with no subscribers does nothing.
		/// </summary>
		private DelUpdateGui d;
		/// <summary>
		/// Adding and removing handlers happens under a lock on this instance.
		/// </summary>
		public event DelUpdateGui evUpdateGui
		{
			add { lock(this){ d += value;}}
			remove { lock(this){ d -= value;}}
		}

		private Color filterColor = Color.Black;
		 private int filterAlpha = 0;

		 private float brightness = 0f;
		 private float contrast = 1f;
		 private float gamma = 1f;
		 private float redGreenAngle = 0f;
		 private float greenBlueAngle = 0f;
		 private float blueRedAngle = 0f;
		 private float hue = 0f;
		 private float saturation = 1f;

		 private ColorMatrix colorMatrix = null;

		/// <summary>
		/// colorMatrix stays null after this constructor until InitColorMatrix runs, directly or
		/// through Reset, SetData or a matrix-affecting setter.
		/// </summary>
		public ColorManipulator() {
		}

		/// <summary>
		/// Copies every settings field but neither builds the matrix nor takes over the source's
		/// listeners.
		/// </summary>
		public ColorManipulator(ColorManipulator cm) {

			this.filterColor = cm.filterColor;
			this.filterAlpha = cm.filterAlpha;

			this.brightness = cm.brightness;
			this.contrast= cm.contrast;
			this.gamma = cm.gamma;
			this.redGreenAngle = cm.redGreenAngle;
			this.greenBlueAngle = cm.greenBlueAngle;
			this.blueRedAngle = cm.blueRedAngle;
			this.hue= cm.hue;
			this.saturation = cm.saturation;
		}

		/// <summary>
		/// Setzt alle Variablen auf den Default Wert zurück.
		/// </summary>
		public void Reset() {
			filterColor = Color.Black;
			filterAlpha = 0;

			brightness = 0f;
			contrast = 1f;
			gamma = 1f;
			redGreenAngle = 0f;
			greenBlueAngle = 0f;
			blueRedAngle = 0f;
			hue = 0f;
			saturation = 1f;

			// The matrix is rebuilt before listeners are raised, so a handler reading ColorMatrix
			// sees the reset values.
			InitColorMatrix();

			if(d != null) 
				d();
		}

		/// <summary>
		/// Kopiert die Variablen aus cm in die ColorManipulator Instanz.
		/// </summary>
		public void SetData(ColorManipulator cm) {
			filterColor = cm.filterColor;
			filterAlpha = cm.filterAlpha;

			brightness = cm.brightness;
			contrast= cm.contrast;
			gamma = cm.gamma;
			redGreenAngle = cm.redGreenAngle;
			greenBlueAngle = cm.greenBlueAngle;
			blueRedAngle = cm.blueRedAngle;
			hue= cm.hue;
			saturation = cm.saturation;

			// The matrix is rebuilt before listeners run so they see the copied settings.
			InitColorMatrix();

			if(d != null) 
				d();
		}

		/// <summary>
		/// Like the copy constructor, the copy has no listeners and a null ColorMatrix.
		/// </summary>
		public ColorManipulator Copy() {
			ColorManipulator cm = new ColorManipulator();
			cm.filterColor = this.filterColor;
			cm.filterAlpha = this.filterAlpha;

			cm.brightness = this.brightness;
			cm.contrast= this.contrast;
			cm.gamma = this.gamma;
			cm.redGreenAngle = this.redGreenAngle;
			cm.greenBlueAngle = this.greenBlueAngle;
			cm.blueRedAngle = this.blueRedAngle;
			cm.hue= this.hue;
			cm.saturation = this.saturation;

			return cm;
		}

		public void InitColorMatrix()
		{
			float[][] m = { new float[5], new float[5], new float[5], new float[5], new float[5] };

			// Hue stays in degrees here because huerotatemat converts it itself; the three angles
			// are converted to radians now.
			double hRotate = hue;
			double rRotate = redGreenAngle * (Math.PI/180);
			double gRotate = greenBlueAngle * (Math.PI/180);
			double bRotate = blueRedAngle * (Math.PI/180);

			// Diagonal cells scale by contrast, off-diagonal cells mix channels; e.g.
			// redGreenAngle 90 gives m[0][0]=0, m[0][1]=1, m[1][0]=-1, m[1][1]=0, so in the
			// row-vector form ColorMatrix uses, output green takes input red and output red takes
			// minus input green.
			m[0][0] = (float) (contrast * Math.Cos(bRotate) * Math.Cos(rRotate));
			m[0][1] = (float) Math.Sin(rRotate);
			m[0][2] = (float) -Math.Sin(bRotate);

			m[1][0] = (float) -Math.Sin(rRotate);
			m[1][1] = (float) (contrast * Math.Cos(gRotate) * Math.Cos(rRotate));
			m[1][2] = (float) Math.Sin(gRotate);

			m[2][0] = (float) Math.Sin(bRotate);
			m[2][1] = (float) -Math.Sin(gRotate);
			m[2][2] = (float) (contrast * Math.Cos(gRotate) * Math.Cos(bRotate));

			m[3][3] = 1;

			// Row 4 is the offset row: brightness 0.2 adds 0.2 to each of red, green and blue
			// after the scaling.
			m[4][0] = brightness;
			m[4][1] = brightness;
			m[4][2] = brightness;
			m[4][4] = 1;	

			// Order matters: each call multiplies its own matrix onto the right of m, so the base
			// matrix acts first, then hue, then saturation; with defaults (hue 0, saturation 1)
			// both leave m as it is.
			ColorMatOps.CalcHue((float) (hRotate), ref m);
			ColorMatOps.CalcSat(saturation, ref m);

			colorMatrix = new ColorMatrix(m);
		}

		#region Property Access
		/// <summary>
		/// FilterColor, FilterAlpha and Gamma only store and notify; none of them enters the
		/// matrix.
		/// </summary>
		public Color FilterColor
		{
			get {return filterColor;}
			set {
				filterColor = value;

				if(d != null)
					d();
			}
		}

		public int FilterAlpha
		{
			get {return filterAlpha;}
			set {
				filterAlpha = value;

				if(d != null)
					d();
			}
		}

		/// <summary>
		/// Null until the first rebuild.
		/// </summary>
		public ColorMatrix ColorMatrix
		{
			get {return colorMatrix;}
		}

		public float Brightness
		{
			get {return brightness;}
			set {
				brightness=value;

				InitColorMatrix();
				
				if(d != null)
					d();
			}
		}

		public float Contrast
		{
			get {return contrast;}
			set {
				contrast=value;

				InitColorMatrix();

				if(d != null)
					d();
			}
		}

		public float Gamma
		{
			get {return gamma;}
			set 
			{
				gamma = value;

				if(d != null)
					d();
			}
		}

		public float Hue
		{
			get {return hue;}
			set {
				hue=value;

				InitColorMatrix();

				if(d != null)
					d();
			}
		}

		public float Saturation
		{
			get {return saturation;}
			set {
				saturation=value;

				InitColorMatrix();

				if(d != null)
					d();
			}
		}

		public float RedGreenAngle
		{
			get {return redGreenAngle;}
			set {
				redGreenAngle=value;

				InitColorMatrix();

				if(d != null)
					d();
			}
		}

		public float GreenBlueAngle
		{
			get {return greenBlueAngle;}
			set {
				greenBlueAngle=value;

				InitColorMatrix();

				if(d != null)
					d();
			}
		}

		public float BlueRedAngle
		{
			get {return blueRedAngle;}
			set {
				blueRedAngle=value;

				InitColorMatrix();

				if(d != null)
					d();
			}
		}
		#endregion

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Type t = this.GetType();
			System.Reflection.MemberInfo[] mi =
				FormatterServices.GetSerializableMembers(t, context);

			// Skips the event's listeners (field d) and the cached matrix by name; the matrix is
			// rebuilt from the settings instead of being serialized.
			for(int i = 0; i < mi.Length; i++)
				if(mi[i].Name != "d" && mi[i].Name != "colorMatrix")
					info.AddValue(mi[i].Name, ((System.Reflection.FieldInfo)mi[i]).GetValue(this));
		}

		/// <summary>
		/// Restores the same fields GetObjectData wrote, by name via reflection, and does not
		/// assign colorMatrix.
		/// </summary>
		protected ColorManipulator(SerializationInfo info, StreamingContext context) 
		{
			Type t = this.GetType();
			System.Reflection.MemberInfo[] mi =
				FormatterServices.GetSerializableMembers(t, context);

			for(int i = 0; i < mi.Length; i++) {
				if(mi[i].Name != "d" && mi[i].Name != "colorMatrix") {
					System.Reflection.FieldInfo f = (System.Reflection.FieldInfo) mi[i];
					f.SetValue(this, info.GetValue(f.Name, f.FieldType));
				}
			}
		}

		public static bool operator==(ColorManipulator cm01, ColorManipulator cm02) {

			// Also covers both operands being null.
			if(ReferenceEquals(cm01, cm02))
				return true;
			// Casting to object avoids calling this operator recursively.
			if((object)cm01 == null || (object)cm02 == null)
				return false;

			return cm01.filterColor == cm02.filterColor
				&& cm01.filterAlpha == cm02.filterAlpha

				&& cm01.brightness == cm02.brightness
				&& cm01.contrast == cm02.contrast
				&& cm01.gamma== cm02.gamma
				&& cm01.redGreenAngle == cm02.redGreenAngle
				&& cm01.greenBlueAngle == cm02.greenBlueAngle
				&& cm01.blueRedAngle == cm02.blueRedAngle
				&& cm01.hue== cm02.hue
				&& cm01.saturation == cm02.saturation;
		}

		public static bool operator!=(ColorManipulator cm01, ColorManipulator cm02) {
			return !(cm01 == cm02);
		}

		public override bool Equals(object obj) {
			// A non-ColorManipulator argument becomes null and therefore compares unequal.
			return (obj as ColorManipulator) == this;
		}

		public override int GetHashCode() {
			// Each float is truncated to int, so contrast 1.0 and 1.4 hash alike; equal instances
			// still hash equally because equal fields truncate equally.
			return (
				+ filterColor.ToArgb()
				^ filterAlpha
				^ (int) brightness
				^ (int) contrast
				^ (int) gamma
				^ (int) redGreenAngle
				^ (int) greenBlueAngle
				^ (int) blueRedAngle
				^ (int) hue
				^ (int) saturation
				);
		}
	}
}
