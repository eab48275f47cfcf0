/*
 * Wraps the non-generic WeakReference with a typed Target and implicit conversions to and from T.
 */
using System;
using System.Runtime.Serialization;

[Serializable()]
public class WeakReference<T> : WeakReference where T : class {
    
    public WeakReference(T target) : base(target) {}
    public WeakReference(T target, bool trackResurrection) : base(target, trackResurrection) {}
    protected WeakReference(SerializationInfo info, StreamingContext context) : base(info, context) {}

    public T Target {
        get {
            // Casting null to T gives null, so a collected target reads as null rather than
            // throwing.
            return (T)base.Target;
        }

        set {
            base.Target = value;
        }
    }
    
    /// <summary>
    /// Wrapping null throws instead of producing an empty weak reference.
    /// </summary>
    public static implicit operator WeakReference<T>(T target) {
        if (target == null) {
            throw new ArgumentNullException("target");
        }
        
        return new WeakReference<T>(target);
    }

    /// <summary>
    /// A null wrapper converts to null instead of throwing.
    /// </summary>
    public static implicit operator T(WeakReference<T> reference) {
        if (reference != null) {
            return reference.Target;
        }        
        
        return null;
    } 
}
