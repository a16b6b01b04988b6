/*
 * Moves the light from side to side forever by flipping its local x position in a coroutine that
 * Start begins.
 */
using System.Collections;

using UnityEngine;

public class AmbulanceLight : ALRORIO
{
    [SerializeField]
    private float _toggleTime = 0.5f;

    private void Start( )
    {
        StartCoroutine( CR_LightToggle( ) );
    }

    private IEnumerator CR_LightToggle( )
    {
        while (true)
        {
            // With the default of 0.5, the light switches sides twice a second.
            yield return new WaitForSeconds( _toggleTime );
            // Negating x mirrors the light: for example, 0.3 becomes -0.3 and then 0.3 again.
            ThisT.localPosition = new Vector3( -ThisT.localPosition.x, ThisT.localPosition.y, ThisT.localPosition.z );            
        }
    }
}
