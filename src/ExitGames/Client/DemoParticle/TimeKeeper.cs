/*
 * Tells a caller when a periodic action is due: ShouldExecute is true after more than Interval
 * milliseconds since the last Reset, or when it is set true, and Reset restarts the wait.
 */
namespace ExitGames.Client.DemoParticle
{
    public class TimeKeeper
    {
        private bool shouldExecute;
        private int lastExecutionTime = System.Environment.TickCount;
        public TimeKeeper(int interval) { this.IsEnabled = true;  this.Interval = interval; }
        public int Interval { get; set; }

        public bool IsEnabled { get; set; }

        public bool ShouldExecute {
            get {
                // IsEnabled false overrides both cases; with Interval 100, a read 101 ms after
                // Reset gives true.
                return this.IsEnabled && (this.shouldExecute || System.Environment.TickCount - this.lastExecutionTime > this.Interval);
            } 
            
            set {
                this.shouldExecute = value;
            }
        }

        public void Reset()
        {
            this.shouldExecute = false;
            this.lastExecutionTime = System.Environment.TickCount;
        }
    }
}
