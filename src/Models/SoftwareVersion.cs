/*
 * Wraps a System.Version parsed from a string and sends equality, hashing, ordering and text
 * output to it. Instances can therefore be compared, sorted and used as dictionary keys by version
 * value.
 */
using System;

namespace Models
{
	public class SoftwareVersion : IEquatable<SoftwareVersion>, IComparable<SoftwareVersion> {

		public SoftwareVersion(string version) {
			// System.Version throws on a malformed string, so an invalid version fails here at
			// construction.
			SemanticVersion = new Version(version);
		}

		public Version SemanticVersion { get; private set; }

		public int Major { get { return SemanticVersion.Major; } }
		public int Minor { get { return SemanticVersion.Minor; } }
		/// <summary>
		/// Patch reads Version.Build, the third component, which is -1 when the string has only two
		/// parts, as in "1.2".
		/// </summary>
		public int Patch { get { return SemanticVersion.Build; } }

		#region IEquatable implementation

		public bool Equals(SoftwareVersion other)
		{
			if (Object.ReferenceEquals(null, other)) {
				return false;
			}
			if (Object.ReferenceEquals(this, other))
				return true;
			return SemanticVersion.Equals(other.SemanticVersion);
		}

		/// <summary>
		/// A string argument is parsed before comparing, so "1.2.3" equals a version built from
		/// "1.2.3". An unparseable string throws instead of returning false. "1.2" does not equal
		/// "1.2.0", because Build is -1 in one and 0 in the other.
		/// </summary>
		public override bool Equals(object other) {
			if (other is SoftwareVersion) {
				return this.Equals((SoftwareVersion)other);
			} else if (other is string) {
				return this.Equals(new SoftwareVersion((string)other));
			}
			return false;
		}

		public override int GetHashCode()
		{
			return SemanticVersion.GetHashCode();
		}

		#endregion

		#region IComparable implementation

		public int CompareTo(SoftwareVersion other)
		{
			// Other must not be null, because its SemanticVersion is read directly.
			return SemanticVersion.CompareTo(other.SemanticVersion);
		}

		#endregion

		public override string ToString()
		{
			return SemanticVersion.ToString();
		}
	}
}
