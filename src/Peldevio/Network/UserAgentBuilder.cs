using System.Text;

namespace Peldevio.Network
{
    /// <summary>
    /// Builds a user agent string of space-separated "product/version (comment)" parts; the
    /// version and the comment are left out when null.
    /// </summary>
    public class UserAgentBuilder
    {
        private readonly StringBuilder text = new StringBuilder();

        public UserAgentBuilder() { }

        public UserAgentBuilder(string product, string version, string comment)
        {
            Append(product, version, comment);
        }

        public UserAgentBuilder Append(string product, string version = null, string comment = null)
        {
            if (text.Length > 0) text.Append(' ');
            text.Append(product);
            if (version != null) text.Append('/').Append(version);
            if (comment != null) text.Append(" (").Append(comment).Append(')');
            return this;
        }

        public override string ToString() => text.ToString();
    }
}
