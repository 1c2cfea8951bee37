// Stand-in for StrangeIoC's injection attributes (global namespace, as src/ uses them): only what src/ uses.
using System;

/// <summary>Marks a property to be filled by the injection binder, optionally from a named binding.</summary>
[AttributeUsage(AttributeTargets.Property)]
public class InjectAttribute : Attribute
{
    public InjectAttribute() { }

    public InjectAttribute(object name)
    {
        Name = name;
    }

    public object Name { get; private set; }
}

/// <summary>Marks a method that runs once injection has filled the object.</summary>
[AttributeUsage(AttributeTargets.Method)]
public class PostConstructAttribute : Attribute
{
}
