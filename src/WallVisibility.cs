/*
 * Each frame, hides this object's mesh while the player is closer than hideDistance and shows it
 * otherwise; without a MeshRenderer it logs one error and stays idle.
 */
using UnityEngine;

public class WallVisibility : MonoBehaviour
{
    public Transform player;
    public float hideDistance = 5f;

    private MeshRenderer meshRenderer;

    // Start is called before the first frame update
    void Start()
    {
        meshRenderer = GetComponent<MeshRenderer>();

        if (meshRenderer == null)
        {
            Debug.LogError("MeshRenderer non trovato sull'oggetto: " + gameObject.name);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (meshRenderer == null)
        {
            return;
        }
        // Strict less-than: at exactly hideDistance the mesh stays visible.
        if(Vector3.Distance(player.position, transform.position) < hideDistance)
        {
            meshRenderer.enabled = false;
        }
        else
        {
            meshRenderer.enabled = true;
        }
    }
}
