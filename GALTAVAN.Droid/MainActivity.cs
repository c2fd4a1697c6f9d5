/*
 * Android entry activity: creating it initialises Xamarin.Forms with this activity, then loads the
 * shared App.
 */
using Xamarin.Forms.Platform.Android;

namespace GALTAVAN.Droid
{
    public class MainActivity : FormsAppCompatActivity
    {
        // What the Android launcher runs
        public static void Main() => new MainActivity().OnCreate();

        protected override void OnCreate()
        {
            base.OnCreate();

            // Forms must be initialised before LoadApplication builds any page.
            global::Xamarin.Forms.Forms.Init(this);
            LoadApplication(new App());
        }
    }
}
