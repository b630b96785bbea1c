namespace SelraRio
{
	using System.Xml;
	
	/// <summary>
	/// Zpracování souboru s definicí vstupního XML dokumentu
	/// </summary>
	public class ConfigDocumentFile : XmlDocumentFile
	{
		/// <summary>
		/// This is a declaration plus an empty configuration root, and OriginalText reports the
		/// same text.
		/// </summary>
		private const string ORIGINAL_TEXT = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<configuration/>";
		
		public override string OriginalText { get { return ORIGINAL_TEXT; } }
		
				
		/// <summary>
		/// Vytvoří novou instanci třídy
		/// </summary>
		public ConfigDocumentFile() : base()
		{}
	
		/// <summary>
		/// Vytvoří novou instanci třídy
		/// </summary>
		/// <param name="eng">Instance Enginu</param>
		public ConfigDocumentFile(Engine eng) : base(eng)
		{}
		
				
		/// <summary>
		/// Vytvoří prázdný dokument
		/// </summary>
		public override void CreateNewDocument()
		{			
			// Create new document

			this.m_OutputDocument = new XmlDocument();
			
			// PreserveWhitespace is set before LoadXml so that the line break between the
			// declaration and the root element is kept.
			this.m_OutputDocument.PreserveWhitespace = true;
			
			this.m_OutputDocument.LoadXml(ORIGINAL_TEXT);

			// Each call builds a new XmlDocument, so the node handlers must be attached again
			// here.
			this.m_OutputDocument.NodeRemoved += new XmlNodeChangedEventHandler(this.outputDocument_NodeRemoved);
			
			this.m_OutputDocument.NodeRemoving += new XmlNodeChangedEventHandler(this.outputDocument_NodeRemoving);
			
			this.m_OutputDocument.NodeChanged += new XmlNodeChangedEventHandler(this.m_OutputDocument_NodeChanged);
			
			this.m_OutputDocument.NodeInserted += new XmlNodeChangedEventHandler(this.m_OutputDocument_NodeChanged);
			
			// Reset status vars
			
			this.IsSaved = true;
		}
		
		/// <summary>
		/// Zjistí a upraví všechny sdružené položky XML kódu grafické aplikace
		/// </summary>
		protected override void PrepareGraphicNodes()
		{
			// Parsing runs only once until IsParsed is cleared again.
			if(!this.IsParsed){
				this.Parse();
			}
		}
		
		public override void Parse()
		{
			// The previous graphic nodes are passed in and replaced by whatever the engine
			// returns.
			this.m_GraphicNodes = this.Engine.ParseOutput(this.m_OutputDocument, this.m_GraphicNodes);
			
			this.IsParsed = true;
		}
		
	}
}
