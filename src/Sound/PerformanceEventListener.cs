/*
 * Receives performance events through a single onEvent callback.
 */
namespace GuitarTrainer.Sound
{
    interface PerformanceEventListener
    {
        void onEvent(PerformanceEvent e);
    }
}
