/* Stand-in for the three Windows user32.dll functions that the program calls through P/Invoke
   (StartUp.SetProcessDpiAwarenessContext, frmMain.ShowWindowAsync and SetForegroundWindow).
   Under Mono on X11 there is no user32: Mono maps user32.dll to this library (see src/App.config).
   X11 has no per-process DPI awareness and the window manager decides focus, so each call only
   reports that it did nothing. */
int SetProcessDpiAwarenessContext(void *context) { (void)context; return 0; }
int ShowWindowAsync(void *window, int showCommand) { (void)window; (void)showCommand; return 0; }
int SetForegroundWindow(void *window) { (void)window; return 0; }
