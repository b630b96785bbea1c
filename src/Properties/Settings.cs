/*
 * Declares each user preference as a typed property over the ApplicationSettingsBase store. Each
 * property is keyed by its own name and has a default written as text, which the type's converter
 * parses when no saved value exists. All code reads and writes one shared instance through
 * Default. Values stay in memory until Save is called. OnSettingsSaving then writes every value
 * back into itself before the provider runs, so each one reaches user.config as its own text.
 */
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace SelraRio.Properties
{
	/// <summary>
	/// The user's preferences, kept in user.config between runs. Every value is stored as text:
	/// NodeStyle and RecentFilesCollection go through their TypeConverters. A byte or size default
	/// lies inside the range of the SettingsForm spinner that edits it.
	/// </summary>
	internal sealed class Settings : ApplicationSettingsBase
	{
		#region Fields ( 1 )

		/// <summary>
		/// Synchronized wraps the instance so that calls from several threads go through one lock;
		/// the field is set once, when the class is first used.
		/// </summary>
		private static Settings m_Default = (Settings)ApplicationSettingsBase.Synchronized(new Settings());

		#endregion Fields

		#region Properties ( 42 )

		/// <summary>
		/// Every caller shares this instance, so a change made anywhere is seen everywhere and is
		/// written out by the next Save.
		/// </summary>
		public static Settings Default
		{
			get { return m_Default; }
		}

		#region Node styles

		// The defaults are the NodeStyle.Default* styles the callers fall back to on null (the
		// root style for both root entries). Mono's Reset and Save give a null style to the
		// converter, which cannot take it, so a style is null only when its text cannot be read.

		[UserScopedSetting]
		[DefaultSettingValue("White; 120, 206, 255, 158; 88, 165, 43; Courier New, 8pt; 88, 165, 43; Bubble")]
		[SettingsSerializeAs(SettingsSerializeAs.String)]
		public NodeStyle NormalNodeStyle
		{
			// The indexer returns object, so each getter casts to the declared type; the key must
			// equal the property name, or the indexer throws.
			get { return (NodeStyle)this["NormalNodeStyle"]; }
			set { this["NormalNodeStyle"] = value; }
		}

		/// <summary>
		/// Differs from NormalNodeStyle only in the second part, which has three numbers here and
		/// four there; the two NotFound styles differ from each other in the same way.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("White; 206, 255, 158; 88, 165, 43; Courier New, 8pt; 88, 165, 43; Bubble")]
		[SettingsSerializeAs(SettingsSerializeAs.String)]
		public NodeStyle NormalSelectedNodeStyle
		{
			get { return (NodeStyle)this["NormalSelectedNodeStyle"]; }
			set { this["NormalSelectedNodeStyle"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("White; LightSteelBlue; SteelBlue; Courier New, 8pt; SteelBlue; Bubble")]
		[SettingsSerializeAs(SettingsSerializeAs.String)]
		public NodeStyle RootNodeStyle
		{
			get { return (NodeStyle)this["RootNodeStyle"]; }
			set { this["RootNodeStyle"] = value; }
		}

		/// <summary>
		/// Same default text as RootNodeStyle, but the two values are stored and changed
		/// separately.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("White; LightSteelBlue; SteelBlue; Courier New, 8pt; SteelBlue; Bubble")]
		[SettingsSerializeAs(SettingsSerializeAs.String)]
		public NodeStyle RootSelectedNodeStyle
		{
			get { return (NodeStyle)this["RootSelectedNodeStyle"]; }
			set { this["RootSelectedNodeStyle"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("White; 120, 245, 165, 87; 231, 87, 8; Courier New, 8pt; 231, 87, 8; Bubble")]
		[SettingsSerializeAs(SettingsSerializeAs.String)]
		public NodeStyle NotFoundNodeStyle
		{
			get { return (NodeStyle)this["NotFoundNodeStyle"]; }
			set { this["NotFoundNodeStyle"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("White; 245, 165, 87; 231, 87, 8; Courier New, 8pt; 231, 87, 8; Bubble")]
		[SettingsSerializeAs(SettingsSerializeAs.String)]
		public NodeStyle NotFoundSelectedNodeStyle
		{
			get { return (NodeStyle)this["NotFoundSelectedNodeStyle"]; }
			set { this["NotFoundSelectedNodeStyle"] = value; }
		}

		#endregion Node styles

		#region Visual editor

		/// <summary>
		/// Spinner range 10-200 for the height and 40-350 for the width.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("120, 30")]
		public Size NodeSize
		{
			// SizeConverter reads "120, 30" as width 120 and height 30, which lie inside the
			// 40-350 and 10-200 spinner ranges.
			get { return (Size)this["NodeSize"]; }
			set { this["NodeSize"] = value; }
		}

		/// <summary>
		/// Spinner range 20-200.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("40")]
		public byte NodeIndent
		{
			// A byte holds 0-255, so every spinner range in this class fits; the default 40 lies
			// inside 20-200.
			get { return (byte)this["NodeIndent"]; }
			set { this["NodeIndent"] = value; }
		}

		/// <summary>
		/// Spinner range 0-100.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("2")]
		public byte NodeSpacing
		{
			get { return (byte)this["NodeSpacing"]; }
			set { this["NodeSpacing"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("Bubble")]
		public GraphicNodeKind NodeKind
		{
			// Stored as the enum member's name; the default Bubble is also the last part of every
			// node style default above.
			get { return (GraphicNodeKind)this["NodeKind"]; }
			set { this["NodeKind"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowRoot
		{
			get { return (bool)this["ShowRoot"]; }
			set { this["ShowRoot"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("White")]
		public Color ViusalEditorBackColor
		{
			// The key repeats the property name letter for letter. Renaming one without the other
			// makes the indexer throw, and renaming both leaves values saved under the old name
			// unread.
			get { return (Color)this["ViusalEditorBackColor"]; }
			set { this["ViusalEditorBackColor"] = value; }
		}

		#endregion Visual editor

		#region Code editor

		[UserScopedSetting]
		[DefaultSettingValue("Courier New, 10pt")]
		public Font EditorFont
		{
			// FontConverter reads the default as Courier New at 10 points, two points larger than
			// the fonts in the node style defaults.
			get { return (Font)this["EditorFont"]; }
			set { this["EditorFont"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("Black")]
		public Color ColorText
		{
			// Color defaults here are known color names, which ColorConverter reads.
			get { return (Color)this["ColorText"]; }
			set { this["ColorText"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("Maroon")]
		public Color ColorElementName
		{
			get { return (Color)this["ColorElementName"]; }
			set { this["ColorElementName"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("Red")]
		public Color ColorAttributeName
		{
			get { return (Color)this["ColorAttributeName"]; }
			set { this["ColorAttributeName"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("Blue")]
		public Color ColorAttributeValue
		{
			get { return (Color)this["ColorAttributeValue"]; }
			set { this["ColorAttributeValue"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("Green")]
		public Color ColorComment
		{
			get { return (Color)this["ColorComment"]; }
			set { this["ColorComment"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("Gray")]
		public Color ColorCDATA
		{
			get { return (Color)this["ColorCDATA"]; }
			set { this["ColorCDATA"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowLineNumbers
		{
			get { return (bool)this["ShowLineNumbers"]; }
			set { this["ShowLineNumbers"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool UseIntelliSense
		{
			get { return (bool)this["UseIntelliSense"]; }
			set { this["UseIntelliSense"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ReplaceTabs
		{
			get { return (bool)this["ReplaceTabs"]; }
			set { this["ReplaceTabs"] = value; }
		}

		/// <summary>
		/// Spinner range 1-100.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("4")]
		public byte NumberOfSpaces
		{
			get { return (byte)this["NumberOfSpaces"]; }
			set { this["NumberOfSpaces"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool DontInsertDefault
		{
			get { return (bool)this["DontInsertDefault"]; }
			set { this["DontInsertDefault"] = value; }
		}

		#endregion Code editor

		#region Document tabs

		[UserScopedSetting]
		[DefaultSettingValue("Vertical")]
		public Orientation SplitOrientation
		{
			// Orientation is the Windows Forms enum and is read from its member name.
			get { return (Orientation)this["SplitOrientation"]; }
			set { this["SplitOrientation"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("BothView")]
		public DocumentTabStripView SplitView
		{
			get { return (DocumentTabStripView)this["SplitView"]; }
			set { this["SplitView"] = value; }
		}

		/// <summary>
		/// Fits the designer size of the tab's split container in either orientation.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("250")]
		public int DocumentSplitterDistance
		{
			get { return (int)this["DocumentSplitterDistance"]; }
			set { this["DocumentSplitterDistance"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowFullPathInTab
		{
			get { return (bool)this["ShowFullPathInTab"]; }
			set { this["ShowFullPathInTab"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool AutoSaving
		{
			get { return (bool)this["AutoSaving"]; }
			set { this["AutoSaving"] = value; }
		}

		/// <summary>
		/// Minutes, spinner range 1-60.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("5")]
		public byte AutoSavingInterval
		{
			get { return (byte)this["AutoSavingInterval"]; }
			set { this["AutoSavingInterval"] = value; }
		}

		#endregion Document tabs

		#region Start page and recent files

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowStartPage
		{
			get { return (bool)this["ShowStartPage"]; }
			set { this["ShowStartPage"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowWelcome
		{
			get { return (bool)this["ShowWelcome"]; }
			set { this["ShowWelcome"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool FirstRun
		{
			// Starts true in a fresh user.config and becomes false only when something assigns
			// false and saves.
			get { return (bool)this["FirstRun"]; }
			set { this["FirstRun"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool CreateBlankFile
		{
			get { return (bool)this["CreateBlankFile"]; }
			set { this["CreateBlankFile"] = value; }
		}

		/// <summary>
		/// The empty default gives an empty collection, never null.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("")]
		[SettingsSerializeAs(SettingsSerializeAs.String)]
		public RecentFilesCollection RecentFiles
		{
			get { return (RecentFilesCollection)this["RecentFiles"]; }
			set { this["RecentFiles"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		[SettingsSerializeAs(SettingsSerializeAs.String)]
		public RecentFilesCollection RecentProjects
		{
			// Uses the same empty default and converter as RecentFiles, so it also starts as an
			// empty collection.
			get { return (RecentFilesCollection)this["RecentProjects"]; }
			set { this["RecentProjects"] = value; }
		}

		#endregion Start page and recent files

		#region Search options

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool SearchElName
		{
			// Only element-name search and ignoring case start on; the other three search targets
			// start off.
			get { return (bool)this["SearchElName"]; }
			set { this["SearchElName"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool SearchElDesc
		{
			get { return (bool)this["SearchElDesc"]; }
			set { this["SearchElDesc"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool SearchAttrName
		{
			get { return (bool)this["SearchAttrName"]; }
			set { this["SearchAttrName"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool SearchAttrDesc
		{
			get { return (bool)this["SearchAttrDesc"]; }
			set { this["SearchAttrDesc"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool SearchIgnoreCase
		{
			get { return (bool)this["SearchIgnoreCase"]; }
			set { this["SearchIgnoreCase"] = value; }
		}

		#endregion Search options

		#endregion Properties

		#region Methods ( 1 )

		/// <summary>
		/// Mono's settings provider writes every setting: one never read goes to its TypeConverter
		/// as null, and one still at its default is written as empty text, which reads back as
		/// Color.Empty. Setting each value again has it written as itself.
		/// </summary>
		protected override void OnSettingsSaving(object sender, CancelEventArgs e)
		{
			// Properties lists every declared setting, so a setting added to the class is covered
			// without changing this loop.
			foreach (SettingsProperty property in Properties)
			{
				// Reading the indexer loads the saved value, or parses the default if none is
				// saved. Writing it back marks the value as assigned, so the provider gets a real
				// object to convert.
				this[property.Name] = this[property.Name];
			}
			// The base call comes after the loop, so SettingsSaving handlers and the save that
			// follows both see the rewritten values.
			base.OnSettingsSaving(sender, e);
		}

		#endregion Methods
	}
}
