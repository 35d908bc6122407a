/*
 * Holds one upcoming block's number and colour. Start looks up the Game, Tutorial, text mesh and
 * child renderer, which generateTypeAndColor needs, so Start must run first. generateTypeAndColor
 * then draws a random number from 1 to 5 and one of the game's two colours and applies both. The
 * visibility methods toggle the renderer and text.
 */
using UnityEngine;
using System;

public class NextBlock : MonoBehaviour 
{
	public int colorType = 0;
	public int type = 0;
	public Game game;
	public TextMesh textMesh;
	public Renderer renderer;

	public Tutorial tutorial;

	public Color color;

	public bool isVisible = true;

	void Start ()
	{
		tutorial = FindObjectOfType<Tutorial>();

		game = FindObjectOfType<Game>();
		textMesh = GetComponent<TextMesh>();

		renderer = gameObject.transform.GetChild(0).GetComponent<Renderer>();
	}

	public Color GenerateRandomColor()
	{
		// Integer Random.Range excludes its maximum, so colorIndex is 1 or 2 and the white default
		// is never returned.
		int colorIndex = UnityEngine.Random.Range(1, 3);

		Color c = Color.white;
		switch (colorIndex)
		{
		case 1:
			colorType = 1;
			c = game.BiColor.dColor.firstColor;
			break;
		case 2: 
			colorType = 2;
			c = game.BiColor.dColor.secondColor;
			break;
		}

		return c;
	}

	public void generateTypeAndColor ()
	{
		type = UnityEngine.Random.Range(1, 6);
		textMesh.text = type.ToString();
		color = GenerateRandomColor ();

		renderer.material.SetColor("_Color", color);

		tutorial.justEnded = false;
	}

	public void setVisible ()
	{
		renderer.enabled = true;
		isVisible = true;
	}

	public void setInvisible ()
	{
		isVisible = false;
		renderer.enabled = false;
		textMesh.text = String.Empty;
	}

	void Update ()
	{
	}
}
