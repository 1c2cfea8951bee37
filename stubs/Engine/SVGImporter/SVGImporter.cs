// Stand-in for SVG Importer (plug-in not available here): only the types src/ names that src/Message/Mobile/AssemblyInfo.cs does not declare.
using UnityEngine.UI;

namespace SVGImporter
{
    public class SVGAsset : UnityEngine.Object { }

    public class SVGImage : Graphic
    {
        public SVGAsset vectorGraphics;
    }

    public class SVGPath { }
}

namespace SVGImporter.Document
{
    public class AttributeList { }
}

namespace SVGImporter.LibTessDotNet
{
    public class Vec3 { }
}

namespace SVGImporter.Rendering
{
    public class SVGMatrix { }
    public class SVGPaintable { }
    public class SVGTransformList { }
}
