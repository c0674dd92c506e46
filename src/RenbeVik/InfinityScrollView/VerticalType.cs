/*
 * Defines two vertical orderings as enum values.
 */
namespace RenbeVik.InfinityScrollView
{
    public enum VerticalType
    {
        /// <summary>
        /// Value 0, so an unset VerticalType is TopToBottom.
        /// </summary>
        TopToBottom,
        BottomToTop,
    }
}
