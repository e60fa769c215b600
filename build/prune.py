#!/usr/bin/env python3
"""prune.py PROJ.csproj [--reset] : build the project, move every file of it that fails to compile
into its <ItemGroup Label="NotYetCompiling"> list, repeat until it builds. --reset empties the list first
(so files that compile now come back). Errors in other projects stop it (exit 2)."""
import os, re, subprocess, sys
proj = os.path.abspath(sys.argv[1]); pdir = os.path.dirname(proj)
reset = '--reset' in sys.argv
LABEL = re.compile(r'\n?\s*<ItemGroup Label="NotYetCompiling">.*?</ItemGroup>', re.S)
def read_list():
    t = open(proj).read(); m = LABEL.search(t)
    return sorted(set(re.findall(r'<Compile Remove="([^"]+)"', m.group(0)))) if m else []
def write_list(files):
    t = LABEL.sub('', open(proj).read())
    if files:
        block = '\n  <ItemGroup Label="NotYetCompiling">\n' + ''.join(f'    <Compile Remove="{f}" />\n' for f in sorted(set(files))) + '  </ItemGroup>'
        t = t.replace('\n</Project>', block + '\n</Project>')
    open(proj, 'w').write(t)
orig = read_list()
files = [] if reset else list(orig)
write_list(files)
first = True
while True:
    args = ['dotnet', 'build', proj, '-nologo', '-v:q', '-clp:NoSummary']
    if not first: args.append('-p:BuildProjectReferences=false')
    first = False
    out = subprocess.run(args, capture_output=True, text=True).stdout
    bad, other = set(), []
    for line in out.splitlines():
        m = re.match(r'\s*(.+?)\((\d+),(\d+)\): error (\w+): .*\[(.+?)(::TargetFramework=[^\]]*)?\]$', line)
        if not m:
            if ': error ' in line: other.append(line)
            continue
        f, p = os.path.abspath(m.group(1)), m.group(5)
        if os.path.abspath(p) == proj and f.startswith(pdir + '/') and f.endswith('.cs'):
            bad.add(os.path.relpath(f, pdir))
        else:
            other.append(line)
    if other:
        print('\n'.join(sorted(set(other))[:40])); print('errors outside the project\'s own .cs files: stopped (list restored)'); write_list(orig); sys.exit(2)
    if not bad:
        print(f'builds; {len(files)} files not compiling yet'); break
    files += sorted(bad)
    write_list(files)
    print(f'+{len(bad)} -> {len(set(files))} removed', flush=True)
