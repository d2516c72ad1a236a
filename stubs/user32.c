/* Stand-in for the Windows window manager (user32.dll) under Mono: only the two functions
   setFriendList calls to drag its borderless window. They do nothing and return 0. */
int ReleaseCapture(void) { return 0; }
int SendMessageA(int hwnd, int msg, int wparam, int lparam) { return 0; }
