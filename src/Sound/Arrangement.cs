/*
 * Exposes an arrangement's measures as a list of integers.
 */
using System.Collections.Generic;

namespace GuitarTrainer.Sound
{
    interface Arrangement
    {
        List<int> MeasureList { get; }
    }
}
