/*
 * Defines four frequency-based selection kinds plus NONE.
 */
namespace FenreLor.CorridorElevation.Model
{
    public enum SelectionType
    {
        FrequencyAlongCurves,

        FrequencyAlongSpirals,

        FrequencyAlongTangents,

        FrequencyAlongProfileCurves,

        /// <summary>
        /// NONE comes last, so its underlying value is 4.
        /// </summary>
        NONE
    }
}
