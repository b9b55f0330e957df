using UnityEngine;
/// <summary>
/// Splits the mesh into one shrapnel prism per triangle, fades the pieces out, then destroys the
/// whole object.
/// </summary>
public class MeshExplosion : MonoBehaviour {
 
    public GameObject shrapnelPrefab;

    public float lifespan = 10.0f;
    public float fadeTime = 0.5f;
 
    protected bool destroyed = false;
    protected float lifetime;
    protected GameObject[] pieces;
 
    // Update is called once per frame
    virtual public void Update ()
    {
        if (destroyed)
        {
            lifetime -= Time.deltaTime;
            if (lifetime <= 0)
            {
                Destroy(gameObject);
            }
            else
            {
                if (lifetime <= fadeTime)
                {
                    for (int i = 0; i < pieces.Length; ++i)
                    {
                        Color color = pieces[i].renderer.material.color;
                        // Alpha falls from 1 to 0 over the last fadeTime seconds. With fadeTime
                        // 0.5 and lifetime 0.25, alpha is 0.5.
                        color.a = 1.0f - (fadeTime - lifetime) / fadeTime;
                        pieces[i].renderer.material.color = color;
                    }
                }
            }
        }
    }
 
    // Explode object
    virtual public void Explode()
    {
        // Later calls return early, so the pieces are built only once.
        if (destroyed)
            return;
        destroyed = true;
        // Pieces stay opaque for lifespan seconds and then fade for fadeTime.
        lifetime = lifespan + fadeTime;
 
        MeshFilter mf = (MeshFilter)GetComponentInChildren(typeof(MeshFilter));
        // Reading .mesh gives this object its own copy, so clearing it below leaves the shared
        // asset intact.
        Mesh mesh = mf.mesh;
        pieces = new GameObject[mesh.triangles.Length / 3];
 
        // Save our current scale and temporarily set it to (1,1,1).  This simplifies
        // putting the shrapnel back together.
        Vector3 scale = transform.localScale;
        transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
 
        for (int i = 0; i < mesh.triangles.Length; i += 3)
        {
            GameObject item = (GameObject)Instantiate(shrapnelPrefab);
            Mesh m = ((MeshFilter)item.GetComponent(typeof(MeshFilter))).mesh;
            // Since each triangle has its own set of verticies, we create a new triangle with
            // the points vertices[0], vertices[1], vertices[2] and normals[0], normals[1] and
            // normals[2] such that the triangle always faces up.
            m.vertices = new Vector3[]{mesh.vertices[mesh.triangles[i]], mesh.vertices[mesh.triangles[i+1]], mesh.vertices[mesh.triangles[i+2]],
                                        mesh.vertices[mesh.triangles[i]] - mesh.normals[mesh.triangles[i]]*0.15f, mesh.vertices[mesh.triangles[i+1]] - mesh.normals[mesh.triangles[i+1]]*0.15f, mesh.vertices[mesh.triangles[i+2]] - mesh.normals[mesh.triangles[i+2]]*0.15f};
            m.uv = new Vector2[]{mesh.uv[mesh.triangles[i]], mesh.uv[mesh.triangles[i+1]], mesh.uv[mesh.triangles[i+2]],
                                 mesh.uv[mesh.triangles[i]], mesh.uv[mesh.triangles[i+1]], mesh.uv[mesh.triangles[i+2]]};
            // Eight faces over six vertices make a closed prism. The top is 0-1-2, the bottom is
            // 3-4-5 set 0.15 back along the normals, and there are three quad sides.
            m.triangles = new int[]{0, 2, 3, 2, 5, 3, 0, 3, 1, 1, 3, 4, 1, 4, 2, 2, 4, 5, 2, 0, 1, 5, 4, 3};
            m.RecalculateNormals();
 
            ((MeshCollider)item.collider).sharedMesh = m;
            item.transform.parent = mf.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localRotation = Quaternion.identity;
 
            pieces[i / 3] = item;
        }
 
        // Destroy the original mesh data and collider, so the original object is never rendered.
        // We have to keep the original object around (rather than deleting it and just leaving
        // the shrapnel behind) because we need a sort of anchor for the shrapnel.
        mesh.triangles = new int[0];
        // Triangles were emptied first because Unity rejects a vertex array shorter than the
        // indices still in use.
        mesh.vertices = new Vector3[0];
        mesh.uv = new Vector2[0];
        mesh.normals = new Vector3[0];
        // Restored after parenting, so the pieces scale along with the object.
        transform.localScale = scale;
        Destroy(collider);
    }
 
    public GameObject[] GetPieces() { return pieces; }
}
