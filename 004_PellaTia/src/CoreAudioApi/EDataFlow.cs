/*
 * Data-flow direction of an audio endpoint: render, capture or both.
 */
namespace CoreAudioApi
{
    public enum EDataFlow
    {
        eRender = 0,
        eCapture = 1,
        eAll = 2,
        /// <summary>
        /// EDataFlow_enum_count is the count of the three real values, not a direction.
        /// </summary>
        EDataFlow_enum_count = 3
    }
}
