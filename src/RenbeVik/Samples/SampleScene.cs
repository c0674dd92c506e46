/*
 * Lists three samples, each paired with an _Invert variant.
 */
namespace RenbeVik.Samples
{
    public enum SampleScene
    {
        Sample1,
        Sample2,
        Sample3,
        /// <summary>
        /// Invert members follow all plain ones, numbered 3 through 5.
        /// </summary>
        Sample1_Invert,
        Sample2_Invert,
        Sample3_Invert
    }
}
