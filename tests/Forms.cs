using System;
using System.Reflection;
using System.Windows.Forms;

namespace org.fentetix.tests
{
    /// <summary>Reaches a form's designer fields and handlers the way its own events would.</summary>
    internal static class Forms
    {
        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        public static void Click(object form, string handler)
        {
            MethodInfo m = form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            m.Invoke(form, new object[] { form, m.GetParameters()[1].ParameterType == typeof(EventArgs) ? EventArgs.Empty : null });
        }

        /// <summary>Pumps the message loop until the condition holds or the time is up.</summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return condition();
        }
    }
}
