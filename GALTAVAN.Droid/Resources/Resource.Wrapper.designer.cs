#pragma warning disable 1591
namespace GALTAVAN.Droid {
    
    
    /// <summary>
    ///  Wrapper class for Xamarin.Android.Resource.Designer.cs file
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
    public partial class Resource {
        static Resource() {
            Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
    }
}
