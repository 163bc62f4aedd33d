/*
 * Measures the width of a string in a TextMesh by adding up cached widths of single characters.
 * Each new character is measured by rendering it alone in the mesh and reading its renderer
 * bounds, and the mesh's own text is put back after measuring.
 */
using System.Collections;
using UnityEngine;

public class TextSize {
	private Hashtable dict;
	private TextMesh textMesh;
	private Renderer renderer;
	public TextSize(TextMesh tm) {
		textMesh = tm;
		renderer = tm.renderer;
		dict = new Hashtable();
		getSpace();
	}
	/// <summary>
	/// The space width is taken as the extra width of "a a" over two "a"s, not by rendering a space
	/// alone.
	/// </summary>
	private void getSpace() {
		string ctext = textMesh.text;
		textMesh.text = "a";
		float a = renderer.bounds.size.x;
		textMesh.text = "a a";
		float space = renderer.bounds.size.x - 2 * a;
		dict.Add(' ',space);
		dict.Add('a',a);
		textMesh.text = ctext;
	}
	public float getTextWidth(string s) {
		char[] cc = s.ToCharArray();
		float total = 0;
		char c;
		string ctext = textMesh.text;
		for(int a = 0; a < cc.Length; a++) {
			c = cc[a];
			// Each character is measured at most once, so the cache never gets a duplicate key.
			if(dict.ContainsKey(c)) {
				total += (float)dict[c];
			}
			else {
				textMesh.text = "" + c;
				float wid = renderer.bounds.size.x;
				dict.Add(c,wid);
				total += wid;
			}
		}
		textMesh.text = ctext;
		// The result is a sum of separately measured character widths.
		return total;
	}
	public float width {
		get { return getTextWidth(textMesh.text); }
	}
	public float height {
		// Returns the height of whatever text the mesh currently shows.
		get { return renderer.bounds.size.y; }
	}
}
