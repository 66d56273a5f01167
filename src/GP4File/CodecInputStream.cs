/*
 * Stream contract that hands back one untyped object per readObject call.
 */
using System;

namespace GuitarTrainer.GP4File
{
    interface CodecInputStream
    {
        Object readObject();
    }
}
