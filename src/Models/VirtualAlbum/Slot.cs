using System;

namespace Models.VirtualAlbum
{

    /// <summary>
    /// Slot 
    /// 
    /// A slot is a virtual position that stickers can be placed at. It contains a group uid, position, and an index
    /// in that group and position. This way when you drop it into the album it knows exactly where to be.
    /// </summary>
    public class Slot : IEquatable<Slot>
    {
        /// <summary>
        /// GroupUid and Position must not be null, because ForSticker, Equals and GetHashCode call
        /// methods on them.
        /// </summary>
        public Slot(string GroupUid, string Position, long IndexInPosition)
        {
            this.GroupUid = GroupUid;
            this.Position = Position;
            this.IndexInPosition = IndexInPosition;
        }

        public string GroupUid { get; private set; }
        public string Position { get; private set; }
        public long IndexInPosition { get; private set; }

        public override string ToString()
        {
            return GroupUid + ":" + Position + ":" + IndexInPosition;
        }

        /// <summary>
        /// CheckIfForSticker
        /// </summary>
        public bool ForSticker(Sticker sticker)
        {

            return new Func<bool>(() =>
            {
                // A sticker fits when both group and position match. The index is compared only if
                // the sticker restricts its slot within the position; otherwise any index accepts
                // it.
                if (this.GroupUid.Equals(sticker.group_uid) && this.Position.Equals(sticker.pos))
                {
                    if (sticker.has_slot_in_pos_restriction)
                    {
                        return this.IndexInPosition.Equals(sticker.pos_slot.Value);
                    }

                    return true;

                }

                return false;
            })();
        }
        
        public override bool Equals(object obj)
        {
            if (obj is Slot)
            {
                return this.Equals(obj as Slot);
            }
            return false;
        }

        public bool Equals(Slot other)
        {
            if (Object.ReferenceEquals(null, other)) return false;
            if (Object.ReferenceEquals(this, other)) return true;
            // Uses the same three fields that GetHashCode mixes, so equal slots hash alike and can
            // serve as dictionary keys.
            return GroupUid.Equals(other.GroupUid) && Position.Equals(other.Position) && IndexInPosition.Equals(other.IndexInPosition);
        }

        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                int hash = 17;
                hash = hash * 23 + GroupUid.GetHashCode();
                hash = hash * 23 + Position.GetHashCode();
                hash = hash * 23 + IndexInPosition.GetHashCode();
                return hash;
            }
        }
    }
}
