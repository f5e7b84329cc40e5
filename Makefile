# make test: builds DRADAVAN, AutoStart and the tests, then runs the tests under Mono on a virtual
# X display. make run ARGS="CONFIG=/path/to/my.ini": builds and starts AutoStart.
NUGET := $(shell dotnet nuget locals global-packages -l | sed 's/^[^/]*//')
export MONO_IOMAP := all
export PATH := $(CURDIR)/stubs:$(PATH)

test:
	dotnet build tests/Tests.csproj
	xvfb-run -a mono $(NUGET)xunit.runner.console/2.9.3/tools/net48/xunit.console.exe tests/bin/Debug/net48/Tests.dll -noshadow

run:
	dotnet build src/AutoStart/AutoStart.csproj
	mono src/AutoStart/bin/Debug/net48/AutoStart.exe $(ARGS)

.PHONY: test run
