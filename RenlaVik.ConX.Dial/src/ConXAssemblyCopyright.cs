namespace RenlaVik.ConX
{
    /// <summary>
    /// A const rather than static readonly, so attribute arguments can reference this text.
    /// </summary>
    internal static class ConXAssemblyCopyright
    {
        internal const string StringValue = @"© Copyright 2018-2021 Sydenix LLC. All rights reserved.";
    }
}
