// Stand-ins for Xamarin.Essentials (SecureStorage kept in a JSON file, the display),
// Acr.UserDialogs (the loading indicator, shown on the console), XamarinFastEntry's mask
// behaviour and Android.Runtime's resource id manager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Platform;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Values are saved as plain JSON text in one file. Xamarin.Essentials encrypts them with the
    /// Android KeyStore or the iOS Keychain.
    /// </summary>
    public static class SecureStorage
    {
        /// <summary>The folder comes from the setting GALTAVAN_STORAGE, else the user's local app-data folder.</summary>
        static string FilePath
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("GALTAVAN_STORAGE");
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "GALTAVAN");
                Directory.CreateDirectory(folder);
                return Path.Combine(folder, "securestorage.json");
            }
        }

        static Dictionary<string, string> Read()
        {
            var path = FilePath;
            return File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
        }

        static void Write(Dictionary<string, string> values) => File.WriteAllText(FilePath, JsonSerializer.Serialize(values));

        public static Task<string> GetAsync(string key) => Task.FromResult(Read().TryGetValue(key, out var value) ? value : null);

        public static Task SetAsync(string key, string value)
        {
            var values = Read();
            values[key] = value;
            Write(values);
            return Task.CompletedTask;
        }

        public static bool Remove(string key)
        {
            var values = Read();
            bool removed = values.Remove(key);
            Write(values);
            return removed;
        }
    }

    public struct DisplayInfo
    {
        public DisplayInfo(double width, double density)
        {
            Width = width;
            Density = density;
        }

        public double Width { get; }
        public double Density { get; }
    }

    public static class DeviceDisplay
    {
        /// <summary>
        /// Always a fixed width of 1080 and a density of 2.75. Xamarin.Essentials reports the
        /// actual screen and also gives its height, orientation and rotation.
        /// </summary>
        public static DisplayInfo MainDisplayInfo => new DisplayInfo(1080, 2.75);
    }
}

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        void ShowLoading(string title = null);
        void HideLoading();
    }

    public class UserDialogs : IUserDialogs
    {
        public static IUserDialogs Instance { get; } = new UserDialogs();

        public void ShowLoading(string title = null) => ConsolePlatform.ShowLoading(title);

        public void HideLoading() => ConsolePlatform.ShowLoading(null);
    }
}

namespace XamarinFastEntry.Behaviors
{
    // The package's namespace; the behaviour itself lives in XamarinFastEntrySample.FastEntry
    static class Namespace { }
}

namespace XamarinFastEntrySample.FastEntry
{
    /// <summary>Formats the typed characters into the mask: '#' takes the next one, other characters are inserted.</summary>
    public class XamarinFastEntryBehaviour : Behavior<Entry>
    {
        public string Mask { get; set; }

        protected override void OnAttachedTo(Entry entry) => entry.TextChanged += OnTextChanged;

        void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = (Entry)sender;
            if (string.IsNullOrEmpty(Mask) || string.IsNullOrEmpty(e.NewTextValue) || e.NewTextValue.Length <= (e.OldTextValue?.Length ?? 0))
                return;
            var typed = new Queue<char>(e.NewTextValue.Where(c => Mask.IndexOf(c) < 0 || c == '#'));
            var text = "";
            foreach (var m in Mask)
            {
                if (typed.Count == 0)
                    break;
                text += m == '#' ? typed.Dequeue() : m;
            }
            if (text != e.NewTextValue)
                entry.Text = text;
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

namespace Xamarin.Forms.Xaml
{
    [Flags]
    public enum XamlCompilationOptions { Compile = 2 }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Module | AttributeTargets.Assembly, Inherited = false)]
    public sealed class XamlCompilationAttribute : Attribute
    {
        public XamlCompilationAttribute(XamlCompilationOptions xamlCompilationOptions) => XamlCompilationOptions = xamlCompilationOptions;

        public XamlCompilationOptions XamlCompilationOptions { get; set; }
    }
}
