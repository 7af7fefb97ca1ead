/*
 * Carries the settings passed by ref to PF.display_create, so the fields are marshalled in
 * declaration order; the two-argument constructor fixes the size at 240 by 320.
 */
namespace pfNet
{
    public struct DisplayParameters
    {
        public uint m_width;
        public uint m_height;
        public Orientation m_orientation;
        public SwapEffect m_swapEffect;
        public DisplayParameters(Orientation orientation, SwapEffect swapEffect)
        {
            m_width = 240;
            m_height = 320;
            m_orientation = orientation;
            m_swapEffect = swapEffect;
        }
    }

}
