/*
 * Holds four string signals named for the start and finish of a switch's from and to sides; the
 * readonly fields cannot be reassigned.
 */
using System.Diagnostics.CodeAnalysis;
using Peldevio.Signals;

namespace Peldevio.Sections
{
    public sealed class SwitchSignals
    {
        public readonly Signal<string> FromStart = new Signal<string>();
        public readonly Signal<string> FromFinish = new Signal<string>();
        public readonly Signal<string> ToStart = new Signal<string>();
        public readonly Signal<string> ToFinish = new Signal<string>();
    }
}
