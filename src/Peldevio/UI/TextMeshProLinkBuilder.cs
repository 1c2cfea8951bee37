/*
 * Builds rich text for one link: ToString writes the hyperlink for id and label, then applies each
 * selected SurroundWith helper to the same buffer in a fixed order, underline, italic,
 * strikethrough, bold. The With methods only set flags and return the builder for chaining, so the
 * order they are called in has no effect.
 */
using System.Text;

namespace Peldevio.UI
{
    public class TextMeshProLinkBuilder
    {
        private readonly string id;
        private readonly string label;

        private bool withUnderline;
        private bool withItalic;
        private bool withStrikethrough;
        private bool withBold;

        public TextMeshProLinkBuilder(string id, string label)
        {
            this.id = id;
            this.label = label;
        }

        public TextMeshProLinkBuilder WithUnderline()
        {
            withUnderline = true;
            return this;
        }

        public TextMeshProLinkBuilder WithItalic()
        {
            withItalic = true;
            return this;
        }

        public TextMeshProLinkBuilder WithStrikethrough()
        {
            withStrikethrough = true;
            return this;
        }

        public TextMeshProLinkBuilder WithBold()
        {
            withBold = true;
            return this;
        }

        /// <summary>
        /// A new buffer per call, so repeated calls give the same string.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();

            TextMeshProRichTextBuilder.SurroundWithHyperlink(stringBuilder, id, label);

            if (withUnderline) TextMeshProRichTextBuilder.SurroundWithUnderline(stringBuilder);
            if (withItalic) TextMeshProRichTextBuilder.SurroundWithItalic(stringBuilder);
            if (withStrikethrough) TextMeshProRichTextBuilder.SurroundWithStrikethrough(stringBuilder);
            if (withBold) TextMeshProRichTextBuilder.SurroundWithBold(stringBuilder);

            return stringBuilder.ToString();
        }
    }
}
