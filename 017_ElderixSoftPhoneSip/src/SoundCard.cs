#region


#endregion

namespace Elderix.SoftPhone.Sip
{
    public class SoundCard
    {
        /// <summary>
        /// Placeholder for "no device". Equality compares values, so any card built with id -1 and
        /// an empty name equals this one.
        /// </summary>
        public static readonly SoundCard Empty = new SoundCard(-1, string.Empty);

        public SoundCard(int cardId, string name)
        {
            CardId = cardId;
            Name = name;
        }

        public int CardId { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        ///   Determines whether the specified object is a <see cref = "SoundCard" /> with the same id and name.
        /// </summary>
        public override bool Equals(object value)
        {
            var card = value as SoundCard;
            if (card == null)
            {
                return false;
            }
            // Matching needs both the id and the name, so a card with the same id but a different
            // name is a different device.
            return CardId == card.CardId && Name == card.Name;
        }

        public override int GetHashCode()
        {
            // Multiplication binds tighter than XOR, so this is (CardId*31) ^ Name's hash. It uses
            // the same two fields as Equals, so equal cards always hash equally.
            return CardId.GetHashCode()*31 ^ Name.GetHashCode();
        }
    }
}
