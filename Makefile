all:
	gcc -shared -fPIC -o stubs/libUser32.dll.so stubs/user32.c
	cd src && dotnet build -o ../build

test: all
	bash tests/run.sh
