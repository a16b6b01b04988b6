/*
 * A singleton component with no members beyond those of its base.
 */
using UnityEngine;

public class SaveSystem: ALRORIOSingleton<SaveSystem>
{

}
