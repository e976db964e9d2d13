/*
 * A button that calls a reflected method on the instance passed to Invoke. It is labelled with the
 * display name, or the method name when that is empty, and sized 60 by 40 scaled by the screen DPI
 * ratio.
 */
using System.Reflection;
using Game;
using GameFramework.reflection;
using GameFramework.UI;

namespace GameFramework.debug.control {
    public class MethodInvokerCtrl : Button {
        readonly MethodInfo _methodInfo;

        public MethodInvokerCtrl(MethodInfo methodInfo, string displayName) : base(0, 0, 0, 0, string.IsNullOrEmpty(displayName) ? methodInfo.Name : displayName) {
            if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
            {
                _methodInfo = methodInfo;
            }
            Width = 60 * DebugMenu.GetScreenDPIRatio();
            Height = 40 * DebugMenu.GetScreenDPIRatio();
        }

        public void Invoke(object obj){
            if (ManagerSingleton<GlobalData>.Instance.CheckConfigDebugFlag())
            {
                // Passing null as the argument array means the method must take no parameters.
                _methodInfo.Invoke(obj, null);
            }
        }
    }
}
