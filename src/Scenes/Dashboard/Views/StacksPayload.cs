/*
 * Pair naming which stack StacksMediator opens and which it closes; both values are set once in
 * the constructor and are read-only outside.
 */
using Models;

namespace Scenes.Dashboard.Views {

    public sealed class StacksPayload {

        public StacksPayload(StackType OpenedStack, StackType ClosedStack) {
            this.OpenedStack = OpenedStack;
            this.ClosedStack = ClosedStack;
        }

        public StackType OpenedStack { private set; get; }
        public StackType ClosedStack { private set; get; }

    }

}
