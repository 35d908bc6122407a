/*
 * Holds two colors set by the constructor; thirdColor stays default(Color) unless assigned.
 */
using UnityEngine;

public class DoubleColor
{
    public Color firstColor;
    public Color secondColor;
    public Color thirdColor;

    public DoubleColor(Color firstColor, Color secondColor)
    {
        this.firstColor = firstColor;
        this.secondColor = secondColor;
    }
}
