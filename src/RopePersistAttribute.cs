using System;

/// <summary>
/// Add this attribute to classes whose instances you would like to serialize
/// </summary>
public class RopePersistAttribute : Attribute
{
}
