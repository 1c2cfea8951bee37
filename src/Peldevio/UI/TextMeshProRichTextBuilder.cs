/*
 * Writes TextMesh Pro tags into a StringBuilder.
 */
using System.Text;

namespace Peldevio.UI
{
    /// <summary>
    /// Writes TextMesh Pro rich-text tags into a builder.
    /// </summary>
    public static class TextMeshProRichTextBuilder
    {
        /// <summary>
        /// Appends a whole link tag at the end of the builder, unlike the other helpers, which wrap
        /// the existing content.
        /// </summary>
        public static void SurroundWithHyperlink(StringBuilder builder, string id, string label)
        {
            builder.Append("<link=\"").Append(id).Append("\">").Append(label).Append("</link>");
        }

        public static void SurroundWithUnderline(StringBuilder builder) { surround(builder, "u"); }
        public static void SurroundWithItalic(StringBuilder builder) { surround(builder, "i"); }
        public static void SurroundWithStrikethrough(StringBuilder builder) { surround(builder, "s"); }
        public static void SurroundWithBold(StringBuilder builder) { surround(builder, "b"); }

        /// <summary>
        /// Wraps the builder's entire current content. For a builder holding x, SurroundWithBold
        /// leaves &lt;b&gt;x&lt;/b&gt;, and a link appended earlier ends up inside the tag too.
        /// </summary>
        private static void surround(StringBuilder builder, string tag)
        {
            builder.Insert(0, "<" + tag + ">").Append("</" + tag + ">");
        }
    }
}
