/*
 * While the parent Rigidbody moves faster than 0.1, scrolls the first two materials' main textures
 * by Time.time × scrollSpeed, e.g. 4 s × 0.5 = 2.
 */
using UnityEngine;
public class TextureOffset : MonoBehaviour {
    
    public Renderer rend;
    public float scrollSpeed = 0.5f;
    void Start() {
        rend = GetComponent<Renderer>();
    }
    void Update() {

        if (GetComponentInParent<Rigidbody>().velocity.magnitude > 0.1)
        {
            float offset = Time.time * scrollSpeed;
            rend.materials[0].SetTextureOffset("_MainTex", new Vector2(offset, 0));
            rend.materials[1].SetTextureOffset("_MainTex", new Vector2(offset, 0));
        }


        
    }
    

}
