// Stand-in for Unity's UI text (UnityEngine.UI.Text), which only holds its text here, and for the
// namespace of Unity's in-app purchasing (UnityEngine.Purchasing), which a script names and uses nothing
// from: no store is reached and nothing is ever bought.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.Purchasing
{
	/// <summary>Only so that the namespace exists for a using directive.</summary>
	internal static class PurchasingNamespace
	{
	}
}
