/*
 * Applies a fixed sequence of fourteen string substitutions to its input and returns the result.
 * The constructor is private, so ApplyReplacements is only called statically.
 */
using System;

/// <summary>
/// 文字列の置き換えを行います。
/// </summary>
public sealed class TextReplacer
{
    private TextReplacer()
    {
    }

    public static string ApplyReplacements(string text)
    {
        // A null text makes the first Replace throw NullReferenceException.
        string result = text;
        // Each step works on the output of the one before, so text produced by one replacement can
        // be matched by a later one, and reordering these lines can change the result; every
        // Replace call swaps all occurrences using an ordinal match.
        result = result.Replace(StringLookup.nt(686288359), StringLookup.nt(686276620));
        result = result.Replace(StringLookup.nt(686290494), StringLookup.nt(686276635));
        result = result.Replace(StringLookup.nt(686290525), StringLookup.nt(686277602));
        result = result.Replace(StringLookup.nt(686290463), StringLookup.nt(686277609));
        result = result.Replace(StringLookup.nt(686291140), StringLookup.nt(686277616));
        result = result.Replace(StringLookup.nt(686289797), StringLookup.nt(686277631));
        result = result.Replace(StringLookup.nt(686291606), StringLookup.nt(686277574));
        result = result.Replace(StringLookup.nt(686291631), StringLookup.nt(686277581));
        result = result.Replace(StringLookup.nt(686277588), StringLookup.nt(686277596));
        result = result.Replace(StringLookup.nt(686277547), StringLookup.nt(686277555));
        result = result.Replace(StringLookup.nt(686277562), StringLookup.nt(686277506));
        result = result.Replace(StringLookup.nt(686277513), StringLookup.nt(686277521));
        result = result.Replace(StringLookup.nt(686277528), StringLookup.nt(686277472));
        result = result.Replace(StringLookup.nt(686277487), StringLookup.nt(686277495));
        return result;
    }
}
