namespace Scanner.Models
{
	/// <summary>
	/// Fixed set of contexts. Name is sent to the server, and DataSet is the Vuforia dataset path,
	/// for example "dalvavio-local_stickers".
	/// </summary>
	public class ScanContext
	{
		private const string DataSetPrefix = "dalvavio-";

		public static readonly ScanContext CokeCans = new ScanContext ("coke_cans");
		public static readonly ScanContext LocalStickers = new ScanContext ("local_stickers");
		public static readonly ScanContext CokeProducts = new ScanContext ("coke_products");
		public static readonly ScanContext EldalixCovers = new ScanContext ("eldalix_covers");

		private ScanContext (string name)
		{
			Name = name;
			DataSet = DataSetPrefix + name;
		}

		public string Name { get; private set; }
		public string DataSet { get; private set; }

		public override string ToString ()
		{
			return Name;
		}
	}
}
