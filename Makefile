# Builds the program and its stand-ins into out/; "make test" also runs the tests.
OUT := out
CC ?= cc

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

.PHONY: all program test
