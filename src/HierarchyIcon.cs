    /*
     * Gives a Unity component an icon name, either a fixed short name for each built-in icon type
     * or a free-form name when the type is Custom.
     */
    using UnityEngine;
    using Peldevio.Collections;
    public sealed class HierarchyIcon : MonoBehaviour, IHierarchyIcon
    {
        public static Dictionary<HierarchyIcon.IconType, string> Map;
        [SerializeField]
        public HierarchyIcon.IconType Icon;
        [SerializeField]
        public string CustomName;
        public HierarchyIcon()
        {
        }
        /// <summary>
        /// Custom skips the table and returns CustomName as it is stored, even when empty; every
        /// other value is looked up in Map.
        /// </summary>
        public string GetIconName()
        {
            HierarchyIcon.IconType icon = this.Icon;
            if (icon == HierarchyIcon.IconType.Custom)
            {
                return this.CustomName;
            }
            return HierarchyIcon.Map[icon];
        }
        /// <summary>
        /// Fills Map once before first use; its five entries cover every IconType except Custom,
        /// which GetIconName never looks up.
        /// </summary>
        static HierarchyIcon()
        {
            HierarchyIcon.Map = new Dictionary<HierarchyIcon.IconType, string>
            {
                { HierarchyIcon.IconType.Button, "btn" },
                { HierarchyIcon.IconType.Checkbox, "checkbox" },
                { HierarchyIcon.IconType.Dropdown, "dropdown" },
                { HierarchyIcon.IconType.InputField, "input" },
                { HierarchyIcon.IconType.CloseIcon, "close" }
            };
        }
        public enum IconType
        {
            Button,
            CloseIcon,
            InputField,
            Checkbox,
            Dropdown,
            Custom
        }
    }
