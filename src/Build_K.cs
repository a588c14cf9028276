/*
 * Holds inspector-set arrays of building and tree transforms plus a kind number, with no behavior
 * of its own.
 */
using UnityEngine;

public class Build_K : MonoBehaviour
{
    public Transform[] Build_K_Building;

    public Transform[] Build_K_Trees;

    public int Build_K_Kind;

    private Vector3 k_0;

    void Start()
    {

    }
    void Update()
    {
       
    }
}
