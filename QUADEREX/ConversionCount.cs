/*
 * Keeps one conversion count shared by all instances under a type-wide lock, and after each change
 * raises OnChange with whether any conversions remain; Exit is a separate per-instance flag.
 */
namespace QUADEREX
{
    public class ConversionCount
    {
        public delegate void ChangeIconHandler(bool b);
        public event ChangeIconHandler OnChange;
        private static int count = 0;
        private bool _exit;
        public void Add()
        {
            // One lock for the static count, whichever instance is called.
            lock (typeof(ConversionCount))
            {
                count++;
                OnChange(count > 0);
            }
        }
        public void Minus()
        {
            lock (typeof(ConversionCount))
            {
                // Keeps the count from going below zero, so an extra Minus does nothing and raises
                // no event.
                if (count > 0)
                {
                    count--;
                    OnChange(count > 0);
                }
            }
        }

        public bool Exit
        {
            get { return _exit; }
            set { _exit = value; }
        }

    }
}
