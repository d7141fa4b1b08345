// Stands in for Unity UI Extensions' UICircle (a circle-drawing UI graphic). Nothing is drawn;
// the game only holds one in an inspector field.
namespace UnityEngine.UI.Extensions
{
	public class UICircle : MaskableGraphic
	{
	}
}
