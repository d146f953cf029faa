/*
 * Defines a hierarchy of serializable style data. VisualData holds a border color and style and
 * raises evUpdateGui when they change through their properties; ColorVisualData adds two fore
 * colors, TextVisualData adds a font family and style, and ColorManiVisualData attaches a
 * ColorManipulator whose change events it relays. Each level copies, resets and serializes its own
 * fields after calling the base, and members a level doesn't support throw
 * NotImplementedException. ColorManiVisualData drives virtual hooks for a brush and image
 * attributes that do nothing at this level.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;

using PrilaZo.InterfVd;
using PrilaZo.ColorSystem;

namespace PrilaZo.Design01.VisualDatas
{
	/// <summary>
	/// SetData, Reset and the deserialization constructor write fields directly and bypass the
	/// property setters, so they raise no evUpdateGui; only the BorderColor and BorderStyle setters
	/// and the copy constructor call UpdateGui.
	/// </summary>
	[Serializable]
	public abstract class VisualData : IVisualData, ISerializable
	{
		public VisualData(){}

		public virtual void Dispose()
		{
		}

		public VisualData(VisualData vd)
		{
			this.borderColor					= vd.borderColor;
			this.borderStyle					= vd.borderStyle;

			this.UpdateGui();
		}

		/// <summary>
		/// Non-virtual overload: a subclass calling base.SetData with its own type binds here, not
		/// to the virtual IVisualData overload, because VisualData is the more specific parameter,
		/// so the call chain never loops back into the override.
		/// </summary>
		public void SetData(VisualData cv)
		{
			this.borderColor					= cv.borderColor;
			this.borderStyle					= cv.BorderStyle;
		}

		/// <summary>
		/// Casts to VisualData; each subclass overrides this with a cast to its own type, so
		/// passing a less derived object throws InvalidCastException, e.g. a ColorVisualData given
		/// to a TextVisualData.
		/// </summary>
		public virtual void SetData(IVisualData vd)
		{
			this.SetData((VisualData)vd);
		}

		/// <summary>
		/// Sets the same values as the field initializers, black and no border.
		/// </summary>
		public virtual void Reset()
		{
			borderColor						= System.Drawing.Color.Black;
			borderStyle						= ButtonBorderStyle.None;
		}

		public virtual ColorManipulator BmColorMani 
		{
			get {return null;}
		}

		public virtual void SetColorManiValues(ColorManipulator cm)
		{
		}

		/// <summary>
		/// Only ColorManiVisualData stores this flag; the other levels throw on both get and set.
		/// </summary>
		public virtual bool UseParentFilter 
		{
			get {throw new NotImplementedException("UseParentFilter not implemented");}
			set {throw new NotImplementedException("UseParentFilter not implemented");}
		}
		public virtual bool UseParentFilter_IsDef 
		{
			get {return false;}
		}

		public virtual bool Border_IsDef 
		{
			get {return true;}
		}
		private Color borderColor				= Color.Black;
		public Color BorderColor
		{
			get		{	return this.borderColor;}
			set		{	this.borderColor = value;  UpdateGui(); }
		}

		private ButtonBorderStyle borderStyle	= ButtonBorderStyle.None;
		public ButtonBorderStyle BorderStyle
		{
			get		{	return this.borderStyle;}
			set		{	this.borderStyle = value; UpdateGui();}
		}

		public abstract Color BackgroundColor {get;set;}
		public abstract Color ForeColor {get;set;}
		public abstract Color SecondForeColor {get;set;}

		public abstract string FontFamilyName {get;set;}
		public abstract FontStyle FontStyle {get;set;}

		/// <summary>
		/// Not part of the serialized data, since GetObjectData writes only named values, and not
		/// copied by the copy constructor, so restored and copied objects start with no listeners.
		/// </summary>
		public event ColorManipulator.DelUpdateGui evUpdateGui;

		/// <summary>
		/// Listeners run synchronously, before the calling setter returns.
		/// </summary>
		protected void UpdateGui()
		{
			if(this.evUpdateGui != null)
				this.evUpdateGui();
		}


		#region Serialize Area
		/// <summary>
		/// ISerializable Interface implementation
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("borderColor", borderColor);
			info.AddValue("borderStyle", borderStyle);
		}
		/// <summary>
		/// Constructor needed for Deserialization
		/// </summary>
		protected VisualData(SerializationInfo info, StreamingContext context)
		{
			// Keys and types must match GetObjectData; subclass constructors run this first and
			// then read their own keys.
			borderColor						= (Color)info.GetValue("borderColor", typeof(Color));
			borderStyle						= (ButtonBorderStyle)info.GetValue("borderStyle", typeof(ButtonBorderStyle));
		}

		#endregion

	}

	[Serializable]
	public class ColorManiVisualData : VisualData, ISerializable
	{
		/// <summary>
		/// May be null; each method here checks for null before touching it.
		/// </summary>
		protected ColorManipulator	bmColorMani;
		private bool				useParentFilter		= false;

		public ColorManiVisualData(){}
		/// <summary>
		/// Copies the manipulator with Copy so the two objects don't share it, but doesn't
		/// subscribe to its evUpdateGui; Init has to run before manipulator changes reach this
		/// object's listeners.
		/// </summary>
		public ColorManiVisualData(ColorManiVisualData cmv) : base(cmv)
		{
			bmColorMani						= cmv.bmColorMani != null ? cmv.bmColorMani.Copy() : null;
			useParentFilter					= cmv.useParentFilter;
		}

		/// <summary>
		/// Copies into the existing manipulator instead of taking cmv's, so if this object has
		/// none, cmv's manipulator is not adopted. Then it rebuilds the color matrix and the
		/// derived drawing state through HasBmBrush, MakeBmBrush and SetImageAttributes, or calls
		/// DisposeBmBrush when there is no manipulator.
		/// </summary>
		public void SetData(ColorManiVisualData cmv)
		{
			base.SetData(cmv);

			if(bmColorMani != null)
				bmColorMani.SetData(cmv.bmColorMani);
			useParentFilter						= cmv.useParentFilter;

			if(bmColorMani != null)
				bmColorMani.InitColorMatrix();
			if(bmColorMani != null)
			{
				Color color;
				if(this.HasBmBrush(out color))
				{
					MakeBmBrush(color);
				}
				SetImageAttributes();
			}
			else
				DisposeBmBrush();
		}
		public override void SetData(IVisualData vd)
		{
			this.SetData((ColorManiVisualData)vd);
		}

		/// <summary>
		/// Same rebuild sequence as SetData, after the manipulator and the flag go back to their
		/// defaults.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			if(bmColorMani != null)
				bmColorMani.Reset();
			useParentFilter					= false;

			if(bmColorMani != null)
				bmColorMani.InitColorMatrix();
			if(bmColorMani != null)
			{
				Color color;
				if(this.HasBmBrush(out color))
				{
					MakeBmBrush(color);
				}
				SetImageAttributes();
			}
			else
				DisposeBmBrush();

		}

		/// <summary>
		/// Takes cm's values into the current manipulator and then rebuilds as SetData does; with
		/// no manipulator, only DisposeBmBrush runs and cm is ignored.
		/// </summary>
		public override void SetColorManiValues(ColorManipulator cm)
		{
			if(bmColorMani != null)
				bmColorMani.SetData(cm);

			if(bmColorMani != null)
				bmColorMani.InitColorMatrix();
			if(bmColorMani != null)
			{
				Color color;
				if(this.HasBmBrush(out color))
				{
					MakeBmBrush(color);
				}
				SetImageAttributes();
			}
			else
				DisposeBmBrush();

		}

		/// <summary>
		/// Needed after the copy or deserialization constructor, neither of which subscribes. Each
		/// call adds another subscription, so calling it twice makes every manipulator change run
		/// the handler twice.
		/// </summary>
		public virtual void Init()
		{
			if(this.bmColorMani != null)
			{
				this.bmColorMani.InitColorMatrix();
				this.bmColorMani.evUpdateGui += new ColorManipulator.DelUpdateGui(bmColorMani_evUpdateGui);
			}
			if(bmColorMani != null)
			{
				Color color;
				if(this.HasBmBrush(out color))
				{
					MakeBmBrush(color);
				}
				SetImageAttributes();
			}
			else
				DisposeBmBrush();
		}
		/// <summary>
		/// Removal works with a fresh delegate because delegates to the same method on the same
		/// target compare equal; one call removes one subscription.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();

			if(BmColorMani != null)
				this.bmColorMani.evUpdateGui -= new ColorManipulator.DelUpdateGui(bmColorMani_evUpdateGui);
		}

		protected virtual void DisposeBmBrush()
		{
		}

		protected virtual void MakeBmBrush(Color color)
		{
		}

		/// <summary>
		/// Unsubscribes from the old manipulator first so it stops driving this object, then
		/// subscribes to the new one; passing null detaches and calls DisposeBmBrush. Unlike Init,
		/// it doesn't rebuild the color matrix.
		/// </summary>
		public void SetBmColorMani(ColorManipulator bmColorMani)
		{
			if(this.bmColorMani != null)
				this.bmColorMani.evUpdateGui -= new ColorManipulator.DelUpdateGui(bmColorMani_evUpdateGui);

			this.bmColorMani				= bmColorMani;
			
			if(bmColorMani != null)
				this.bmColorMani.evUpdateGui += new ColorManipulator.DelUpdateGui(bmColorMani_evUpdateGui);
						
			if(bmColorMani != null)
			{
				Color color;
				if(this.HasBmBrush(out color))
				{
					MakeBmBrush(color);
				}
				SetImageAttributes();
			}
			else
				DisposeBmBrush();
		}
		/// <summary>
		/// This version reports no brush, so MakeBmBrush is skipped unless a subclass overrides it;
		/// the out color only matters when the result is true.
		/// </summary>
		protected virtual bool HasBmBrush(out Color color)
		{
			color				= Color.Green;
			return false;
		}

		public override ColorManipulator BmColorMani 
		{
			get {return bmColorMani;}
		}

		public override bool UseParentFilter 
		{
			get {return useParentFilter;}
			set {useParentFilter = value; UpdateGui();}
		}

		public override bool UseParentFilter_IsDef 
		{
			get {return true;}
		}

		public override Color ForeColor 
		{
			get {throw new NotImplementedException("ForeColor not implemented");}
			set {throw new NotImplementedException("ForeColor not implemented");}
		}

		public override Color SecondForeColor 
		{
			get {throw new NotImplementedException("ScondForeColor not implemented");}
			set {throw new NotImplementedException("ScondForeColor not implemented");}
		}

		public override Color BackgroundColor 
		{
			get {throw new NotImplementedException("BackgroundColor not implemented");}
			set {throw new NotImplementedException("BackgroundColor not implemented");}
		}

		public override string FontFamilyName 
		{
			get {throw new NotImplementedException("FontFamilyName not implemented");}
			set {throw new NotImplementedException("FontFamilyName not implemented");}
		}
		public override FontStyle FontStyle 
		{
			get {throw new NotImplementedException("FontStyle not implemented");}
			set {throw new NotImplementedException("FontStyle not implemented");}
		}

		protected virtual void SetImageAttributes()
		{
		}
		/// <summary>
		/// Refreshes the image attributes before raising evUpdateGui, so listeners that redraw in
		/// response see the updated attributes.
		/// </summary>
		private void bmColorMani_evUpdateGui()
		{
			SetImageAttributes();
			UpdateGui();
		}
			
		#region Serialize Area
		/// <summary>
		/// ISerializable Interface implementation
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base fields are written first; the restoring constructor reads the same keys in the
			// same layering, and the manipulator's own type must be serializable.
			base.GetObjectData(info, context);
			info.AddValue("bmColorMani", bmColorMani);
			info.AddValue("useParentFilter", useParentFilter);
		}
		/// <summary>
		/// Constructor needed for Deserialization
		/// </summary>
		protected ColorManiVisualData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			bmColorMani						= (ColorManipulator)info.GetValue("bmColorMani", typeof(ColorManipulator));
			useParentFilter					= info.GetBoolean("useParentFilter");
		}

		#endregion
	}

	[Serializable]
	public class ColorVisualData : VisualData, ISerializable
	{
		/// <summary>
		/// Same defaults that Reset restores: black and red.
		/// </summary>
		protected Color foreColor				= Color.Black;
		protected Color secondForeColor			= Color.Red;

		public ColorVisualData(){}
		public ColorVisualData(ColorVisualData cv) : base(cv)
		{
			this.foreColor						= cv.foreColor;
			this.secondForeColor				= cv.secondForeColor;
		}

		public void SetData(ColorVisualData cv)
		{
			base.SetData(cv);

			this.foreColor						= cv.foreColor;
			this.secondForeColor				= cv.secondForeColor;
		}
		public override  void SetData(IVisualData vd)
		{
			this.SetData((ColorVisualData)vd);
		}

		public override void Reset()
		{
			base.Reset();

			foreColor						= System.Drawing.Color.Black;
			secondForeColor					= System.Drawing.Color.Red;
		}

		public override void Dispose()
		{
			base.Dispose();
		}

		public override Color BackgroundColor 
		{
			get {throw new NotImplementedException("BackgroundColor not implemented");}
			set {throw new NotImplementedException("BackgroundColor not implemented");}
		}

		/// <summary>
		/// Unlike BorderColor, these color setters don't raise evUpdateGui.
		/// </summary>
		public override Color ForeColor 
		{
			set {foreColor = value;}
			get {return foreColor;}
		}

		public override Color SecondForeColor 
		{
			set {secondForeColor = value;}
			get {return secondForeColor;}
		}

		public override string FontFamilyName 
		{
			get {throw new NotImplementedException("FontFamilyName not implemented");}
			set {throw new NotImplementedException("FontFamilyName not implemented");}
		}
		public override FontStyle FontStyle 
		{
			get {throw new NotImplementedException("FontStyle not implemented");}
			set {throw new NotImplementedException("FontFamilyName not implemented");}
		}
			
		#region Serialize Area
		/// <summary>
		/// ISerializable Interface implementation
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("foreColor", foreColor);
			info.AddValue("secondForeColor", secondForeColor);
		}
		/// <summary>
		/// Constructor needed for Deserialization
		/// </summary>
		protected ColorVisualData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			foreColor						= (Color)info.GetValue("foreColor", typeof(Color));
			secondForeColor					= (Color)info.GetValue("secondForeColor", typeof(Color));
		}

		#endregion
	}

	[Serializable]
	public class TextVisualData : ColorVisualData, ISerializable
	{
		/// <summary>
		/// Arial and Regular are the defaults both here and in Reset.
		/// </summary>
		protected string fontFamilyName			= "Arial";
		protected FontStyle fontStyle			= System.Drawing.FontStyle.Regular;

		public TextVisualData(){}
		/// <summary>
		/// Copying runs VisualData first, then ColorVisualData, then these font fields.
		/// </summary>
		public TextVisualData(TextVisualData tv) : base(tv)
		{
			this.fontFamilyName					= tv.fontFamilyName;
			this.fontStyle						= tv.fontStyle;
		}

		public void SetData(TextVisualData tv)
		{
			base.SetData(tv);
			this.fontFamilyName					= tv.fontFamilyName;
			this.fontStyle						= tv.fontStyle;
		}
		public override void SetData(IVisualData vd)
		{
			this.SetData((TextVisualData)vd);
		}

		public override void Reset()
		{
			base.Reset();

			fontFamilyName					= "Arial";
			fontStyle						= System.Drawing.FontStyle.Regular;
		}

		public override string FontFamilyName 
		{
			set {this.fontFamilyName = value;}
			get {return this.fontFamilyName;}
		}

		public override FontStyle FontStyle 
		{
			set {fontStyle = value;}
			get {return fontStyle;}
		}
			
		#region Serialize Area
		/// <summary>
		/// ISerializable Interface implementation
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("fontFamilyName", fontFamilyName);
			info.AddValue("fontStyle", fontStyle);
		}
		/// <summary>
		/// Constructor needed for Deserialization
		/// </summary>
		protected TextVisualData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Runs after the base constructors have restored border and colors, reading the keys
			// GetObjectData wrote.
			fontFamilyName					= info.GetString("fontFamilyName");
			fontStyle						= (FontStyle)info.GetValue("fontStyle", typeof(FontStyle));
		}

		#endregion
	}
}
