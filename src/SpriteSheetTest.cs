using UnityEngine;
using System.Collections;

public class SpriteSheetTest : MonoBehaviour {

  private int index = 0;

  // These variables control the number of columns and rows in the sprite sheet.
  public int columns = 2;
  public int rows = 2;

  // This is the number of frames per second to change the texture.
  // Enter a higher value here to make the animation faster.
  public float framesPerSecond = 10.0f;

  void Start () {
    StartCoroutine(updateTiling());
    // Handle cell sizing
    Vector2 size = new Vector2 (1.0f / columns, 1.0f / rows);
    renderer.sharedMaterial.SetTextureScale ("_MainTex", size);
  }

  private IEnumerator updateTiling () {
    while (true) {
      // Incremented before use, so the first frame shown is cell 1. It wraps to 0 after rows *
      // columns - 1.
      index ++;
      if (index >= (rows * columns)) {
        index = 0;
      }
      // Handle cell offset
      Vector2 offset = new Vector2 ((float)index / columns - (index / columns),
        (float)(index / columns) / rows);
      renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
      yield return new WaitForSeconds(1.0f / framesPerSecond);
    }
  }

}
