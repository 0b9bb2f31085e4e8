# Builds the add-in, its stand-ins and tests; runs the tests; starts the ArcMap stand-in with
# the add-in. See README.md.
ADDIN   := ODM_AddIn/bin/Debug
WINPATH := $(CURDIR)/stubs/winpath/bin/libwinpath.so
XUNIT   := $(or $(NUGET_PACKAGES),$(HOME)/.nuget/packages)/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe
# Windows paths (C:\magfire\...) resolve through the preloaded library; MONO_IOMAP makes Mono
# read '\' as a separator.
RUN     := LD_PRELOAD=$(WINPATH) MONO_IOMAP=all

.PHONY: build test start

build:
	mkdir -p stubs/winpath/bin
	gcc -shared -fPIC -O2 -o $(WINPATH) stubs/winpath/winpath.c -ldl
	dotnet build ODM.sln

# The tests get a drive C: of their own, so they never touch /magfire.
test: build
	rm -rf tests/ODM.Tests/bin/drive && mkdir -p tests/ODM.Tests/bin/drive
	WINPATH_C=$(CURDIR)/tests/ODM.Tests/bin/drive $(RUN) xvfb-run -a -s "-screen 0 1280x1024x24" \
		mono $(XUNIT) tests/ODM.Tests/bin/Debug/ODM.Tests.dll -parallel none -noshadow

# C:\magfire is /magfire: made from the example data when absent, with the solver stand-in.
start: build
	[ -d /magfire ] || cp -r example/magfire /magfire
	mkdir -p /magfire/main /magfire/temp
	cp stubs/quickstart/bin/Debug/quickstart.exe /magfire/main/quickstart.exe
	$(RUN) mono stubs/ArcMap/bin/Debug/ArcMap.exe $(ADDIN)
