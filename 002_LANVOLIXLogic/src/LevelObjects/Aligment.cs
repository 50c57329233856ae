/*
 * Enumerates three alignment values: Horizonal, Vertival and RightCircle.
 */
using CocosSharp;

namespace LANVOLIX.Logic.LevelObjects
{
    public enum Aligment { Horizonal, Vertival, RightCircle}
}
