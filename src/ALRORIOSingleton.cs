using System;
using UnityEngine;

/// <summary>
/// ALRORIO singleton.  A generic singleton class to make all your singletons one line statements. Example:
/// 
/// //Create the singleton
/// public class Foo : ALRORIOSingleton<Foo>{}
/// 
/// //Access the singleton
/// Foo.I.Bar();
/// 
/// Note: This design forces all children of ALRORIOSingleton<> to follow the MonoBehaviour rules (naming the source file the same as the class name, etc.)
/// Note2: This design forces all children of ALRORIOSingleton<> to make sure that the standard Awake() function either not exist or call base.Awake() (similar to any child of MonoBehaviour.)
/// </summary>
public abstract class ALRORIOSingleton<T> : ALRORIO where T : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance's Awake and never reset in this class.
    /// </summary>
    public static T I { get; private set; }

    protected override void Awake()
    {
        // base.Awake runs first, so ThisT is set even if a throw follows.
        base.Awake();

        //Allocation is not null so this is not the first instance, so kill yourself.
        if(I != null)
            throw new Exception( this + " is instantiating a singleton that has already been declared, of type " + typeof(T));

        // "as" gives null when this object is not a T, e.g. class Foo : ALRORIOSingleton<Bar>; the
        // check below reports that.
        I = this as T;

        //The I has allocated successfully, do it.
        if(I == null)
            throw new ArgumentException( GetType() + " generic definition is incorrect! Check " + GetType() + ".cs!");

    }
}


/// <summary>
/// ALRORIO list.  A generic singleton list class to make all your lists one line statements without the burden of global access. Example:
/// 
/// //Create the singleton
/// public class Foo : ALRORIOList<Foo>{}
/// 
/// //Access the singleton
/// Foo.Units.Add(FooBar);
/// </summary>
public abstract class ALRORIOList<T> : ALRORIO where T : ALRORIOList<T>
{
    /// <summary>
    /// Static per closed generic type, so each T has its own pair of lists. They are created by the
    /// first Awake, and Cnt throws before then.
    /// </summary>
    public static System.Collections.Generic.List<T> Units { get; private set; }
    public static System.Collections.Generic.List<T> ActiveUnits { get; private set; }    
    public static int Cnt { get{ return Units.Count; } }

    protected override void Awake()
    {
        base.Awake();

        if(Units == null)
        {
            Units = new System.Collections.Generic.List<T>();
            ActiveUnits = new System.Collections.Generic.List<T>();
        }

        Units.Add( this as T );
    }

    /// <summary>
    /// OnEnable follows Awake on the same object, so the lists exist by now.
    /// </summary>
    protected virtual void OnEnable()
    {
        ActiveUnits.Add( this as T );
    }

    protected virtual void OnDisable()
    {
        ActiveUnits.Remove( this as T );
	}

    /// <summary>
    /// A destroyed unit, e.g. one of a scene that was left, leaves the list.
    /// </summary>
    protected virtual void OnDestroy()
    {
        Units.Remove( this as T );
    }
}
