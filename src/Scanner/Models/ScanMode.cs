/*
 * Fixed set of four scan modes. Name matches the ScanContext names and is what ToString and string
 * concatenation yield. Is3D makes MarkerFactory choose the 3D marker prefab, and it is true for
 * one mode only.
 */
namespace Scanner.Models
{
	public class ScanMode
	{
		public static readonly ScanMode CokeCans = new ScanMode ("coke_cans", false);
		public static readonly ScanMode LocalStickers = new ScanMode ("local_stickers", false);
		public static readonly ScanMode CokeProducts = new ScanMode ("coke_products", true);
		public static readonly ScanMode EldalixCovers = new ScanMode ("eldalix_covers", false);

		private ScanMode (string name, bool is3D)
		{
			Name = name;
			Is3D = is3D;
		}

		public string Name { get; private set; }

		public bool Is3D { get; private set; }

		public override string ToString ()
		{
			return Name;
		}
	}
}
