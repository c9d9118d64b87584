@echo off
rem Started by the application settings dialog after a language, decimal-symbol or time-format change:
rem waits for FSDataDesktop.exe to end, then starts it again from this folder.
:wait
tasklist /fi "imagename eq FSDataDesktop.exe" | find /i "FSDataDesktop.exe" >nul
if not errorlevel 1 (
    timeout /t 1 /nobreak >nul
    goto wait
)
start "" "%~dp0FSDataDesktop.exe"
