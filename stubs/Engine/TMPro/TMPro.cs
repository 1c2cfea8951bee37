// Stand-in for TextMesh Pro (TMPro; plug-in not available here): only the members src/ calls. Text is kept, not laid out.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace TMPro
{
    public class TMP_FontAsset : Object { }

    public enum TMP_VertexDataUpdateFlags { Colors32 }

    public struct TMP_LinkInfo
    {
        public int linkTextfirstCharacterIndex;
        public int linkTextLength;
        public string GetLinkID() { return null; }
    }

    public struct TMP_CharacterInfo
    {
        public bool isVisible;
        public int materialReferenceIndex;
        public int vertexIndex;
    }

    public struct TMP_MeshInfo
    {
        public Color32[] colors32;
    }

    /// <summary>No layout is made here, so a text has no characters, meshes or links.</summary>
    public class TMP_TextInfo
    {
        public int linkCount;
        public TMP_LinkInfo[] linkInfo = new TMP_LinkInfo[0];
        public TMP_CharacterInfo[] characterInfo = new TMP_CharacterInfo[0];
        public TMP_MeshInfo[] meshInfo = new TMP_MeshInfo[0];
    }

    public class TMP_Text : Graphic
    {
        string value = "";
        public TMP_FontAsset font;
        public TMP_TextInfo textInfo { get; } = new TMP_TextInfo();

        /// <summary>Setting a different text raises TMPro_EventManager.TEXT_CHANGED_EVENT.</summary>
        public string text
        {
            get { return value; }
            set
            {
                if (this.value == value) return;
                this.value = value;
                TMPro_EventManager.TEXT_CHANGED_EVENT.Call(this);
            }
        }

        public void UpdateVertexData(TMP_VertexDataUpdateFlags flags) { }
    }

    public static class TMP_TextUtilities
    {
        /// <summary>Texts have no laid-out links here, so no point is over one.</summary>
        public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera) { return -1; }
    }

    public class FastAction<A>
    {
        Action<A> calls;
        public void Add(Action<A> rhs) { calls += rhs; }
        public void Remove(Action<A> rhs) { calls -= rhs; }
        public void Call(A a) { calls?.Invoke(a); }
    }

    public static class TMPro_EventManager
    {
        public static readonly FastAction<Object> TEXT_CHANGED_EVENT = new FastAction<Object>();
    }

    public class TMP_InputField : Selectable
    {
        string value = "";
        public UnityEvent<string> onValueChanged = new UnityEvent<string>();
        public UnityEvent<string> onEndEdit = new UnityEvent<string>();

        /// <summary>Setting a different text raises onValueChanged, as typing does.</summary>
        public string text
        {
            get { return value; }
            set
            {
                value = value ?? "";
                if (this.value == value) return;
                this.value = value;
                onValueChanged.Invoke(value);
            }
        }

        public void OnPointerClick(PointerEventData eventData) { }
    }
}
