build:
	mvn -B -ntp package
	xbuild /nologo /v:minimal tests/Tests.csproj
	xbuild /nologo /v:minimal example/Example.csproj

test: build
	mono build/Tests.exe

.PHONY: build test
