namespace SelraRio.IntelliSense
{
	/// <summary>
	/// One entry of the completion list: the text to insert, the description shown as its tooltip,
	/// and its kind, which picks the icon and the text written around the name.
	/// </summary>
	public class IntelliItem
	{
		#region Fields ( 3 )

		private string m_Name;
		private string m_Description;
		private ItemType m_Type;

		#endregion Fields

		#region Constructors ( 1 )

		public IntelliItem(string name, string description, ItemType type)
		{
			m_Name = name;
			m_Description = description;
			m_Type = type;
		}

		#endregion Constructors

		#region Properties ( 3 )

		public string Name
		{
			get { return m_Name; }
		}

		public string Description
		{
			get { return m_Description; }
		}

		public ItemType Type
		{
			get { return m_Type; }
		}

		#endregion Properties
	}
}
