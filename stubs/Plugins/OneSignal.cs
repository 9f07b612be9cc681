// Stand-in for the OneSignal push notification SDK (Com.OneSignal), which NuGet does not serve
// here: it takes the app id and does nothing else; no notification is ever sent or received.
namespace Com.OneSignal
{
    public class OneSignal
    {
        public static OneSignal Current { get; } = new OneSignal();

        public string AppId { get; private set; }

        public OneSignal StartInit(string appId)
        {
            AppId = appId;
            return this;
        }

        public void EndInit()
        {
        }
    }
}
