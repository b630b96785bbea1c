/*
 * Describes how a diagram node is painted (two fill colours, a border colour, a font, a font
 * colour and a node kind) and turns that description to and from a single string. Each static
 * preset builds a fresh NodeStyle from the constructor defaults and changes a few colours.
 * ConvertToPlaceHolderStyle derives a faded copy of any style. NodeStyleTypeConverter writes
 * through NodeStyle.ToString and parses the same "; "-separated field order back, so the two must
 * change together.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace SelraRio {
	/// <summary>
	/// Specifies the Node Style in the diagram.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(NodeStyleTypeConverter))]
	public class NodeStyle {
		#region Statics
		/// <summary>
		/// Every preset getter returns a new instance, so a caller may change the result without
		/// touching other users of the same preset.
		/// </summary>
		public static NodeStyle DefaultStyle {
			get {
				return new NodeStyle();
			}
		}
		public static NodeStyle DefaultSelectedStyle {
			get {
				NodeStyle ns = new NodeStyle();
				// Only FillColor2 differs from the default here; every other field keeps the
				// constructor's value.
				ns.FillColor2 = Color.FromArgb(255, 206, 255, 158);
				return ns;
			}
		}
		public static NodeStyle DefaultRootStyle {
			get {
				NodeStyle ns = new NodeStyle();
				ns.FillColor2 = Color.LightSteelBlue;
				ns.BorderColor = Color.SteelBlue;
				ns.FontColor = Color.SteelBlue;
				return ns;
			}
		}
		public static NodeStyle DefaultNotFoundStyle {
			get {
				NodeStyle ns = new NodeStyle();
				ns.BorderColor = Color.FromArgb(255, 231, 87, 8);
				ns.FillColor2 = Color.FromArgb(120, 245, 165, 87);
				ns.FontColor = Color.FromArgb(255, 231, 87, 8);
				return ns;
			}
		}
		public static NodeStyle DefaultNotFoundSelectedStyle {
			get {
				NodeStyle ns = new NodeStyle();
				ns.BorderColor = Color.FromArgb(255, 231, 87, 8);
				ns.FillColor2 = Color.FromArgb(255, 245, 165, 87);
				ns.FontColor = Color.FromArgb(255, 231, 87, 8);
				return ns;
			}
		}
		/// <summary>
		/// The placeholder presets use a lower alpha (the first FromArgb argument) than their full
		/// counterparts, so those nodes draw translucent.
		/// </summary>
		public static NodeStyle DefaultNotFoundPlaceHolderStyle {
			get {
				NodeStyle ns = new NodeStyle();
				ns.BorderColor = Color.FromArgb(120, 231, 87, 8);
				ns.FillColor2 = Color.FromArgb(60, 245, 165, 87);
				ns.FontColor = Color.FromArgb(120, 231, 87, 8);
				return ns;
			}
		}
		public static NodeStyle DefaultPlaceHolderStyle {
			get {
				NodeStyle ns = new NodeStyle();
				ns.BorderColor = Color.FromArgb(120, 88, 165, 43);
				ns.FillColor2 = Color.FromArgb(60, 206, 255, 158);
				ns.FontColor = Color.FromArgb(120, 88, 165, 43);
				return ns;
			}
		}
		#endregion
		#region Properties
		public Color FillColor1 {
			get {
				return this.m_FillColor1;
			}
			set {
				this.m_FillColor1 = value;
			}
		}
		public Color FillColor2 {
			get {
				return this.m_FillColor2;
			}
			set {
				this.m_FillColor2 = value;
			}
		}
		public Color BorderColor {
			get {
				return this.m_BorderColor;
			}
			set {
				this.m_BorderColor = value;
			}
		}
		public Font Font {
			get {
				return this.m_Font;
			}
			set {
				this.m_Font = value;
			}
		}
		public GraphicNodeKind NodeKind {
			get {
				return this.m_NodeKind;
			}
			set {
				this.m_NodeKind = value;
			}
		}
		public Color FontColor {
			get {
				return this.m_FontColor;
			}
			set {
				this.m_FontColor = value;
			}
		}
		#endregion
		#region Contructor																			
		/// <summary>
		/// NodeKind is not set here, so it keeps the enum's zero value.
		/// </summary>
		public NodeStyle() {
			this.m_FillColor1 = Color.White;
			this.m_FillColor2 = Color.FromArgb(120, 206, 255, 158);
			this.m_Font = new Font(FontFamily.GenericMonospace, 8.0f);
			this.m_BorderColor = Color.FromArgb(255, 88, 165, 43);
			this.m_FontColor = Color.FromArgb(255, 88, 165, 43);
		}
		/// <summary>
		/// Copies field by field; Font is a reference type, so the copy shares ns's Font object
		/// rather than getting a new one.
		/// </summary>
		public NodeStyle(NodeStyle ns) {
			this.m_BorderColor = ns.BorderColor;
			this.m_FillColor1 = ns.FillColor1;
			this.m_FillColor2 = ns.FillColor2;
			this.m_Font = ns.Font;
			this.m_FontColor = ns.FontColor;
			this.m_NodeKind = ns.NodeKind;
		}
		#endregion
		/// <summary>
		/// Field order is FillColor1, FillColor2, BorderColor, Font, FontColor, NodeKind, joined
		/// with "; ", since colours and fonts hold commas. NodeStyleTypeConverter.ConvertFrom reads
		/// the fields in this same order.
		/// </summary>
		public override string ToString() {
			ColorConverter cc = new ColorConverter();
			FontConverter fc = new FontConverter();
			return String.Format("{0}; {1}; {2}; {3}; {4}; {5}",
				cc.ConvertToString(this.m_FillColor1),
				cc.ConvertToString(this.m_FillColor2),
				cc.ConvertToString(this.m_BorderColor),
				fc.ConvertToString(this.m_Font),
				cc.ConvertToString(this.m_FontColor),
				this.m_NodeKind.ToString()
				);
		}
		/// <summary>
		/// Keeps each colour's RGB and replaces only its alpha. With the default style, FillColor2
		/// alpha 120 becomes 60 and BorderColor alpha 255 becomes 120, which matches
		/// DefaultPlaceHolderStyle for those two fields. FontColor keeps its alpha here, while
		/// DefaultPlaceHolderStyle also lowers it to 120.
		/// </summary>
		public NodeStyle ConvertToPlaceHolderStyle() {
			NodeStyle result = new NodeStyle(this);
			result.FillColor2 = Color.FromArgb(60, this.m_FillColor2);
			result.BorderColor = Color.FromArgb(120, this.m_BorderColor);
			return result;
		}
		#region Private Members
		private Color m_FillColor1;
		private Color m_FillColor2;
		private Color m_BorderColor;
		private GraphicNodeKind m_NodeKind;
		private Font m_Font;
		private Color m_FontColor;
		#endregion
	}
	/// <summary>
	/// Converts a NodeStyle to and from the string produced by NodeStyle.ToString; other source and
	/// destination types go to the base TypeConverter.
	/// </summary>
	public class NodeStyleTypeConverter:TypeConverter {
		public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType) {
			if(sourceType == typeof(string)) {
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}
		/// <summary>
		/// Indicates whether this converter can convert an object in the given 
		/// source type to the native type of the converter.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
			if(destinationType == typeof(string)) {
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		/// <summary>
		/// Converts the specified values to the specified destinationType. This 
		/// method is called by the TypeConverter.ConvertTo(ITypeDescriptorContext, 
		/// CultureInfo, Object, Type) method of type converters.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
			if(destinationType == typeof(string)) {
				// Delegates to NodeStyle.ToString, the format that ConvertFrom reads back.
				return value.ToString();
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		/// <summary>
		/// Converts from value to native type
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
			if(value is string) {
				ColorConverter cc = new ColorConverter();
				FontConverter fc = new FontConverter();
				// Splits on ';' alone, so every field after the first keeps the space that
				// ToString writes after each separator.
				string[] values = ((string)value).Split(';');
				// Starts from default values so a short string sets only its leading fields. For
				// example, "White; Red" sets FillColor1 and FillColor2 and leaves the border,
				// font, font colour and node kind at their defaults.
				NodeStyle ns = new NodeStyle(NodeStyle.DefaultStyle);
				try {
					if(values.Length > 0)
						ns.FillColor1 = (Color)cc.ConvertFrom(values[0]);
					if(values.Length > 1)
						ns.FillColor2 = (Color)cc.ConvertFrom(values[1]);
					if(values.Length > 2)
						ns.BorderColor = (Color)cc.ConvertFrom(values[2]);
					if(values.Length > 3)
						ns.Font = (Font)fc.ConvertFromString(values[3]);
					if(values.Length > 4)
						ns.FontColor = (Color)cc.ConvertFrom(values[4]);
					if(values.Length > 5) {
						ns.NodeKind = (GraphicNodeKind)Enum.Parse(typeof(GraphicNodeKind), values[5]);
					}
					return ns;
				} catch(Exception) {
					// A failure in any field conversion surfaces as a plain InvalidCastException.
					// The partly filled style is discarded, and the caller learns only that the
					// whole string was rejected.
					throw new InvalidCastException();
				}
			}
			return base.ConvertFrom(context, culture, value);
		}
	}
}
