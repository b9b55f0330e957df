  /*
   * Squeezes x scale once at start by m_NativeRatio over width/height; for example, 1024x768 gives
   * 0.75/1.333, about 0.56.
   */
  using UnityEngine;
  
  public class FixAspectRatio : MonoBehaviour {
 
    public float m_NativeRatio = 0.75f;
 

    void Start () {
      float currentRatio = (float)Screen.width/Screen.height;
 
      Vector3 newScale = transform.localScale;
      newScale.x *= m_NativeRatio/currentRatio;
      transform.localScale = newScale;
    }
  }
