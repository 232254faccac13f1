REFERENCES = -r:System.Drawing.dll -r:System.Windows.Forms.dll
SOURCES = $(wildcard src/*.cs) $(wildcard stubs/*.cs)

Program.exe: $(SOURCES)
	mcs -main:Program $(REFERENCES) -out:$@ $^

ProgramTest.exe: $(SOURCES) test/ProgramTest.cs
	mcs -main:ProgramTest $(REFERENCES) -out:$@ $^

test: Program.exe ProgramTest.exe
	mono ProgramTest.exe

.PHONY: test
