/*
 * Picks one of nine fixed pairs of colours and stores it as a DoubleColor in dColor. When the
 * tutorial is enabled, pair 9 is always used; otherwise the pair is drawn at random.
 */
using UnityEngine;

public class RandomBiColor {

	public DoubleColor dColor;

	public RandomBiColor(bool isTutorialEnabled) {
		// Random.Range with int arguments excludes the upper bound, so the draw is 1 to 9 and
		// every value matches one of the cases.
		int bigColorGroupIndex = isTutorialEnabled ? 9 : Random.Range(1, 10);
		
		switch (bigColorGroupIndex)
		{
			case 1:
				dColor = new DoubleColor(new Color(1.0f, 0.655f, 0), new Color(0.067f, 0.267f, 0.667f));
				break;
			
			case 2:
				dColor = new DoubleColor(new Color(1.0f, 0.325f, 0), new Color(0, 0.671f, 0.435f));
				break;
			
			case 3:
				dColor = new DoubleColor(new Color(0.725f, 0, 0.569f), new Color(0.729f, 0.953f, 0));
				break;
			
			case 4:
				dColor = new DoubleColor(new Color(1.0f, 0.808f, 0), new Color(0.408f, 0.043f, 0.671f));
				break;
			
			case 5:
				dColor = new DoubleColor(new Color(1.0f, 0.573f, 0), new Color(0.043f, 0.38f, 0.643f));
				break;
			
			case 6:
				dColor = new DoubleColor(new Color(0.871f, 0, 0.322f), new Color(0.471f, 0.906f, 0));
				break;
			
			case 7:
				dColor = new DoubleColor(new Color(1.0f, 0.663f, 0), new Color(0.067f, 0.259f, 0.667f));
				break;
			
			
			
			case 8:
				dColor = new DoubleColor(new Color(1.0f, 0.208f, 0), new Color(0, 0.714f, 0.31f));
				break;

			case 9:
				dColor = new DoubleColor(new Color(0.886f, 0, 0.282f), new Color(0.42f, 0.894f, 0));
				break;
			
			default:
				break;
		}
	}
}
