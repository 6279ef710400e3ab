namespace SolmeTix.Network.Android
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.BuildTasks", "14.11.0.164")]
	public class Resource : _Microsoft.Android.Resource.Designer.Resource {
	}
}
