/*
 * Keeps a serializable snapshot of a grid clock's design settings plus the hosting form's
 * background color, and passes every property change through to the live design objects. The
 * constructor copies each setting out of the live IGridClockDesign and IGridClockFormDesign into
 * private fields. After deserialization, InitAfterLoad must be called before any property setter,
 * because it reattaches the live objects and pushes the stored values back onto them. Column style
 * names are captured only by UpdateGridColumns and are reapplied on load only when present.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

// -- DO NOT TRANSLATE THIS CODE becaue it is persisted data structures for serialization.

using PrilaZo.InterfSc;

namespace PrilaZo.WorldClock
{
	/// <summary>
	/// Serialization writes every instance field not marked NonSerialized, so adding, removing or
	/// renaming one of the fields below changes what is stored and what older saved documents can
	/// be read back into.
	/// </summary>
	[Serializable()]
	/// <summary>
	/// Internal data structure purely used for clock document serialization/deserialization.
	/// </summary>
	public class ListClockDsnDoc : IGridClockDesign, IGridClockFormDesign
	{
		// IGridClockDesign properties
		private	System.Drawing.Font  		  clockFont;
		/// <summary>
		/// Each of these fields mirrors one IGridClockDesign property of the same name; the getters
		/// return the field, not the live object's current value.
		/// </summary>
		private System.Drawing.Color		  clockBackColor;
		private System.Drawing.Color		  clockAlternatingBackColor;
		private System.Drawing.Color		  clockLineColor;
		private System.Windows.Forms.DataGridLineStyle  clockGridLineStyle;
		private System.Drawing.Color		  clockForeColor;
		private bool                          clockColumnHeaderVisible;
		private System.Drawing.Color		  clockHeaderBackColor;
		private System.Drawing.Color		  clockHeaderForeColor;
		private bool                          clockRowHeaderVisible;
		private System.Drawing.Color		  clockSelectionBackColor;
		private System.Drawing.Color		  clockSelectionForeColor;
		private System.Windows.Forms.BorderStyle      clockBorderStyle;
		private System.Drawing.Color		  clockCaptionBackColor;
		private System.Drawing.Color		  clockCaptionForeColor;
		private string                        clockCaptionText;
		private System.Drawing.Font           clockCaptionFont;
		private bool                          clockCaptionVisible;
		private System.Drawing.Color          clockBackgroundColor;
		/// <summary>
		/// This is kept apart from clockBackgroundColor: that one comes from the grid design, while
		/// this one comes from the form design.
		/// </summary>
		private System.Drawing.Color          clockFormBackgroundColor;
		private bool                          showLineMarker;

		// IGridClockDesign as non-serialized members
		[NonSerialized] private IGridClockDesign                   gridClockDesign;
		/// <summary>
		/// These live references are not persisted, so they are null on a freshly deserialized
		/// instance until InitAfterLoad assigns them; until then every property setter would fail
		/// on its first statement.
		/// </summary>
		[NonSerialized] private IGridClockFormDesign               gridClockFormDesign;
		[NonSerialized] private IGridClock                         gridClock;

		/// <summary>
		/// Null means no column layout was captured, so InitAfterLoad leaves the grid's columns
		/// untouched.
		/// </summary>
		private string[] colStyleMappingNames = null;

		/// <summary>
		/// Both design arguments are read immediately and so must be non-null; gridClock is only
		/// stored here and is read later by InitAfterLoad.
		/// </summary>
		public ListClockDsnDoc(IGridClockDesign gridClockDesign, IGridClockFormDesign gridClockFormDesign, IGridClock gridClock)
		{
			// The copies below read the parameters directly; storing the references first is what
			// lets the property setters work on this new instance.
			DoInit(gridClockDesign, gridClockFormDesign, gridClock) ;

			// Actually persisted data
			clockFont = gridClockDesign.ClockFont;
			clockBackColor = gridClockDesign.ClockBackColor;
			clockAlternatingBackColor = gridClockDesign.ClockAlternatingBackColor;
			clockLineColor = gridClockDesign.ClockLineColor;
			clockGridLineStyle = gridClockDesign.ClockGridLineStyle;
			clockForeColor = gridClockDesign.ClockForeColor;
			clockColumnHeaderVisible = gridClockDesign.ClockColumnHeaderVisible;
			clockHeaderBackColor = gridClockDesign.ClockHeaderBackColor;
			clockHeaderForeColor = gridClockDesign.ClockHeaderForeColor;
			clockRowHeaderVisible = gridClockDesign.ClockRowHeaderVisible;
			clockSelectionBackColor = gridClockDesign.ClockSelectionBackColor;
			clockSelectionForeColor = gridClockDesign.ClockSelectionForeColor;
			clockBorderStyle = gridClockDesign.ClockBorderStyle;
			clockCaptionBackColor = gridClockDesign.ClockCaptionBackColor;
			clockCaptionForeColor = gridClockDesign.ClockCaptionForeColor;
			clockCaptionText = gridClockDesign.ClockCaptionText;
			clockCaptionFont = gridClockDesign.ClockCaptionFont;
			clockCaptionVisible = gridClockDesign.ClockCaptionVisible;
			clockBackgroundColor = gridClockDesign.ClockBackgroundColor;
			showLineMarker = gridClockDesign.ShowLineMarker;
			// The only value taken from the form design rather than the grid design.
			clockFormBackgroundColor = gridClockFormDesign.ClockBackgroundColor;
		}


		/// <summary>
		/// Shared by the constructor and InitAfterLoad so both paths attach the live objects the
		/// same way.
		/// </summary>
		private void DoInit(
			IGridClockDesign gridClockDesign, 
			IGridClockFormDesign gridClockFormDesign,
			IGridClock gridClock)
		{
			this.gridClockDesign = gridClockDesign; 
			this.gridClockFormDesign = gridClockFormDesign; 
			this.gridClock = gridClock;
		}


		/// <summary>
		/// Used on a deserialized document to bind it to the current window and restore its saved
		/// look onto that window.
		/// </summary>
		public void InitAfterLoad(
			IGridClockDesign gridClockDesign, 
			IGridClockFormDesign gridClockFormDesign, 
			IGridClock gridClock)
		{
			// Must come before anything else: the live references are not part of the serialized
			// data, and the property setters depend on them.
			DoInit(gridClockDesign, gridClockFormDesign, gridClock);

			// Set actual data of current window
			gridClockDesign.ClockFont = clockFont;
			gridClockDesign.ClockBackColor = clockBackColor;
			gridClockDesign.ClockAlternatingBackColor = clockAlternatingBackColor;
			gridClockDesign.ClockLineColor = clockLineColor;
			gridClockDesign.ClockGridLineStyle = clockGridLineStyle;
			gridClockDesign.ClockForeColor = clockForeColor;
			gridClockDesign.ClockColumnHeaderVisible = clockColumnHeaderVisible;
			gridClockDesign.ClockHeaderBackColor = clockHeaderBackColor;
			gridClockDesign.ClockHeaderForeColor = clockHeaderForeColor;
			gridClockDesign.ClockRowHeaderVisible = clockRowHeaderVisible;
			gridClockDesign.ClockSelectionBackColor = clockSelectionBackColor;
			gridClockDesign.ClockSelectionForeColor = clockSelectionForeColor;
			gridClockDesign.ClockBorderStyle = clockBorderStyle;
			gridClockDesign.ClockCaptionBackColor = clockCaptionBackColor;
			gridClockDesign.ClockCaptionForeColor = clockCaptionForeColor;
			gridClockDesign.ClockCaptionText = clockCaptionText;
			gridClockDesign.ClockCaptionFont = clockCaptionFont;
			gridClockDesign.ClockCaptionVisible = clockCaptionVisible;
			gridClockDesign.ClockBackgroundColor = clockBackgroundColor;
			gridClockDesign.ShowLineMarker = showLineMarker;
			gridClockFormDesign.ClockBackgroundColor = clockFormBackgroundColor;

			// Skipped when UpdateGridColumns never ran before saving, so a document without a
			// column mapping keeps the grid's current column styles.
			if (colStyleMappingNames != null) gridClock.SetColStyles(colStyleMappingNames);
		}


		/// <summary>
		/// Update('Save') the grid columns.  This is done when the user closes the dialog box
		/// with [OK].
		/// </summary>
		/// <param name="gridClock"></param>
		public void UpdateGridColumns(IGridClock gridClock)
		{
			// Captures the grid's current column style names so that the next serialization stores
			// them and a later InitAfterLoad can reapply them through SetColStyles.
			colStyleMappingNames = gridClock.ColStylesMappingNames;
		}


		/*
		 * IGridClockDesign properties
		 */ 
		public System.Drawing.Font  ClockFont
		{
			get { return clockFont; }
			// This setter and the others below write to the live object first and only then to the
			// field, so if the live setter throws, the stored value keeps its old content and the
			// snapshot still matches what was last applied.
			set { gridClockDesign.ClockFont = value; clockFont = value; }
		}


		public System.Drawing.Color		  ClockBackColor
		{
			get { return clockBackColor; }
			set { gridClockDesign.ClockBackColor = value; clockBackColor = value; }
		}


		public System.Drawing.Color		  ClockAlternatingBackColor
		{
			get { return clockAlternatingBackColor; }
			set { gridClockDesign.ClockAlternatingBackColor = value; clockAlternatingBackColor = value; }
		}


		public System.Drawing.Color		  ClockLineColor
		{
			get { return clockLineColor; }
			set { gridClockDesign.ClockLineColor = value; clockLineColor = value; }
		}

	
		public System.Windows.Forms.DataGridLineStyle  ClockGridLineStyle
		{
			get { return clockGridLineStyle; }
			set { gridClockDesign.ClockGridLineStyle = value; clockGridLineStyle = value; }
		}


		public System.Drawing.Color		  ClockForeColor
		{
			get { return clockForeColor; }
			set { gridClockDesign.ClockForeColor = value; clockForeColor = value; }
		}
	

		public bool                          ClockColumnHeaderVisible
		{
			get { return clockColumnHeaderVisible; }
			set { gridClockDesign.ClockColumnHeaderVisible = value; clockColumnHeaderVisible = value; }
		}
	

		public System.Drawing.Color		  ClockHeaderBackColor
		{
			get { return clockHeaderBackColor; }
			set { gridClockDesign.ClockHeaderBackColor = value; clockHeaderBackColor = value; }
		}
	

		public System.Drawing.Color		  ClockHeaderForeColor
		{
			get { return clockHeaderForeColor; }
			set { gridClockDesign.ClockHeaderForeColor = value; clockHeaderForeColor = value; }
		}
	

		public bool                          ClockRowHeaderVisible
		{
			get { return clockRowHeaderVisible; }
			set { gridClockDesign.ClockRowHeaderVisible = value; clockRowHeaderVisible = value; }
		}
	

		public System.Drawing.Color		  ClockSelectionBackColor
		{
			get { return clockSelectionBackColor; }
			set { gridClockDesign.ClockSelectionBackColor = value; clockSelectionBackColor = value; }
		}

	

		public System.Drawing.Color		  ClockSelectionForeColor
		{
			get { return clockSelectionForeColor; }
			set { gridClockDesign.ClockSelectionForeColor = value; clockSelectionForeColor = value; }
		}

	
		public System.Windows.Forms.BorderStyle      ClockBorderStyle
		{
			get { return clockBorderStyle; }
			set { gridClockDesign.ClockBorderStyle = value; clockBorderStyle = value; }
		}
	

		public System.Drawing.Color		  ClockCaptionBackColor
		{
			get { return clockCaptionBackColor; }
			set { gridClockDesign.ClockCaptionBackColor = value; clockCaptionBackColor = value; }
		}
	

		public System.Drawing.Color		  ClockCaptionForeColor
		{
			get { return clockCaptionForeColor; }
			set { gridClockDesign.ClockCaptionForeColor = value; clockCaptionForeColor = value; }
		}
	
		public string                        ClockCaptionText
		{
			get { return clockCaptionText; }
			// A null caption text is passed through and stored unchanged; nothing here checks it.
			set { gridClockDesign.ClockCaptionText = value; clockCaptionText = value; }
		}
	

		public System.Drawing.Font           ClockCaptionFont
		{
			get { return clockCaptionFont; }
			set { gridClockDesign.ClockCaptionFont = value; clockCaptionFont = value; }
		}
	
		public bool                          ClockCaptionVisible
		{
			get { return clockCaptionVisible; }
			set { gridClockDesign.ClockCaptionVisible = value; clockCaptionVisible = value; }
		}


		/// <summary>
		/// Implemented explicitly because IGridClockFormDesign also declares ClockBackgroundColor;
		/// callers must go through an IGridClockDesign reference to reach this one.
		/// </summary>
		System.Drawing.Color IGridClockDesign.ClockBackgroundColor
		{
			get { return clockBackgroundColor; }
			set { gridClockDesign.ClockBackgroundColor = value; clockBackgroundColor = value; }
		}


		public bool ShowLineMarker
		{
			get { return showLineMarker; }
			// Like the other setters, this needs the live grid design attached, either by the
			// constructor or by InitAfterLoad.
			set { gridClockDesign.ShowLineMarker = value; showLineMarker = value; }
		}


		/*
		 * IGridClockFormDesign propoerties
		 */ 
		System.Drawing.Color IGridClockFormDesign.ClockBackgroundColor
		{
			// Reached only through an IGridClockFormDesign reference; it routes to the form design
			// and clockFormBackgroundColor, leaving the grid's background color unchanged.
			get { return clockFormBackgroundColor; }
			set { gridClockFormDesign.ClockBackgroundColor = value; clockFormBackgroundColor = value; }
		}

	}
}
