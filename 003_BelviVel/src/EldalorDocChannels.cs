/*
 * Holds sixteen EldalorDocChannel children, all created at construction, and exposes them for
 * foreach.
 */
using System.Collections;

namespace BelviVel
{
    [System.Serializable]
    public class EldalorDocChannels : EldalorDocContainer, IEnumerable
    {
        const int CHANNEL_NUMBER = 16;

        public EldalorDocChannels()
        {
            // The loop starts at 1, so the channels are built with the numbers 1 to 16 rather than
            // 0 to 15.
            for (int i = 1; i <= CHANNEL_NUMBER; i++)
            {
                this.Add(new EldalorDocChannel(i));
            }
        }

        public IEnumerator GetEnumerator()
        {
            // Each child is cast to EldalorDocChannel, so a child of any other type throws during
            // enumeration.
            foreach (EldalorDocChannel channel in Children)
            {
                yield return channel;
            }
        }
    }
}
