// Stand-in for the phone platform (the Android or iOS project and Xamarin.Forms' Forms.Init): the
// platform services, system resources and loader that it would set and register, on a console.
using App2.Interfaces;
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    public class Plataforma : IPlatformServices
    {
        /// <summary>
        /// Sets the platform up, before the App is created; alerts are printed and answered with
        /// their button.
        /// </summary>
        public static void Iniciar()
        {
            var plataforma = new Plataforma();
            Device.PlatformServices = plataforma;
            DependencyService.Register<ISystemResourcesProvider, Recursos>();
            DependencyService.Register<ILoad, Carregando>();
            MessagingCenter.Subscribe<Page, AlertArguments>(plataforma, Page.AlertSignalName, (page, alert) =>
            {
                Console.WriteLine($"[Alerta] {alert.Title}: {alert.Message} [{alert.Cancel}]");
                alert.SetResult(false);
            });
        }

        public bool IsInvokeRequired => false;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => "Console";

        /// <summary>
        /// Runs the action at once on the calling thread, whereas a phone platform's services queue
        /// it to run later on the UI thread.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => action();

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            // Ticks arrive on thread-pool threads rather than on the UI thread a phone platform
            // uses; a callback returning false disposes the timer.
            timer = new Timer(_ => { if (!callback()) timer.Dispose(); }, null, interval, interval);
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 12;
                case NamedSize.Medium: return 16;
                case NamedSize.Large: return 20;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public void OpenUriAction(Uri uri) => Console.WriteLine("[Abrir] " + uri);

        public void QuitApplication() => Environment.Exit(0);

        /// <summary>
        /// Every view measures as zero size here, whereas a phone platform measures the native
        /// control.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();

        public Ticker CreateTicker() => throw new NotSupportedException();

        public string GetHash(string input) => throw new NotSupportedException();

        public string GetMD5Hash(string input) => throw new NotSupportedException();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
    }

    public class Recursos : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>
    /// The loader: its text is printed, and when it closes.
    /// </summary>
    public class Carregando : ILoad
    {
        public static bool Aberto { get; private set; }

        public void OpenLoad(string text)
        {
            Aberto = true;
            Console.WriteLine("[Carregando] " + text);
        }

        public void CloseLoad()
        {
            Aberto = false;
            Console.WriteLine("[Carregando] fechado");
        }
    }
}
