# Builds the program and its stand-ins into out/; "make test" also runs the tests.
OUT := out
CC ?= cc
NUGET_PACKAGES ?= $(HOME)/.nuget/packages
XUNIT := $(NUGET_PACKAGES)/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe

all: program $(OUT)/libuser32.so $(OUT)/terminal $(OUT)/checkip

program:
	dotnet build src -nologo -v q

$(OUT)/libuser32.so: stubs/user32/user32.c
	@mkdir -p $(OUT)
	$(CC) -shared -fPIC -O2 -o $@ $<

$(OUT)/terminal: stubs/terminal/terminal.c
	@mkdir -p $(OUT)
	$(CC) -O2 -o $@ $<

$(OUT)/checkip: stubs/checkip/checkip.c
	@mkdir -p $(OUT)
	$(CC) -O2 -o $@ $<

# The tests run the program's windows on their own X display, with a registry (HOME) and a
# pipe folder (TMPDIR) of their own.
test: all
	dotnet build tests -nologo -v q
	cd $(OUT) && HOME=$$(mktemp -d) TMPDIR=$$(mktemp -d) xvfb-run -a mono $(XUNIT) RalneTia.Tests.dll -parallel none -noshadow

.PHONY: all program test
