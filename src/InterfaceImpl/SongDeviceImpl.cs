/*
 * Keeps a port and a channel fixed at construction and exposes the channel through a read-only
 * property.
 */
using GuitarTrainer.Interfaces;

namespace GuitarTrainer.InterfaceImpl
{
    class SongDeviceImpl : SongDevice
    {
        private int port;
        private int channel;

        public SongDeviceImpl(int port, int channel)
        {
            this.port = port;
            this.channel = channel;
        }

        public int Channel
        {
            get { return channel; }
        }
    }
}
