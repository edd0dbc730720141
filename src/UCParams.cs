/*
 * Marked serializable so Unity's serializer can read and write its token field.
 */
using System;

[Serializable]
public class UCParams
{
    public string token;
}
