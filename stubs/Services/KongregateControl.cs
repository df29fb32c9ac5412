// Stand-in for the Kongregate web platform's SDK control. The game does not run on Kongregate
// here, so there is no instance: Instance stays null.
namespace Belritia.Kongregate
{
    public class KongregateControl
    {
        public static KongregateControl Instance { get; private set; }

        public bool IsEnabled { get; private set; }
    }
}
