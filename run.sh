#!/usr/bin/env bash
# Starts the theme editor with mono; arguments (a theme file) are passed on.
cd "$(dirname "$0")"
export MONO_IOMAP=all
exec mono src/bin/Release/net48/SonarThemeEditor.exe "$@"
