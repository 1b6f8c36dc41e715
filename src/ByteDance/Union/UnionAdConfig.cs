/*
 * Extension methods that turn the AdOrientation and AdSlotType enums into the int codes the
 * Android SDK takes. Orientation reuses LGBaseConfigAdDTO's constants, so Vertical becomes 1 and
 * Horizontal becomes 2. Slot types map Banner to 1 and InteractionAd to 2, and any other value
 * throws NotSupportedException.
 */
using System;

namespace ByteDance.Union
{
    internal static class AdOrientationAndroid
    {
        public static int ToAndroid(this AdOrientation orientation)
        {
            return orientation switch
            {
                AdOrientation.Vertical => LGBaseConfigAdDTO.ORIENTATION_VERTICAL,
                AdOrientation.Horizontal => LGBaseConfigAdDTO.ORIENTATION_HORIZONTAL,
                _ => throw new NotSupportedException($"Unknown AdOrientation: {orientation}"),
            };
        }
    }

    internal static class AdSlotTypeAndroid
    {
        public static int ToAndroid(this AdSlotType type)
        {
            return type switch
            {
                AdSlotType.Banner => 1,
                AdSlotType.InteractionAd => 2,
                _ => throw new NotSupportedException($"Unknown AdSlotType: {type}"),
            };
        }
    }
}
