# Generates blank placeholder resources for 001: a transparent PNG, the Properties/Resources.resx,
# one .resx per form that reads resources.GetObject/GetString, and the csproj lines naming them.
import re, os, struct, zlib, glob, html
ROOT='/work/main/001_ContractOneUI'; SRC=ROOT+'/src'; OUT=ROOT+'/Resources'
os.makedirs(OUT+'/Forms', exist_ok=True)
def png(w,h):
    raw=b''.join(b'\x00'+b'\x00\x00\x00\x00'*w for _ in range(h))
    def chunk(t,d): return struct.pack('>I',len(d))+t+d+struct.pack('>I',zlib.crc32(t+d)&0xffffffff)
    return b'\x89PNG\r\n\x1a\n'+chunk(b'IHDR',struct.pack('>IIBBBBB',w,h,8,6,0,0,0))+chunk(b'IDAT',zlib.compress(raw))+chunk(b'IEND',b'')
open(OUT+'/blank.png','wb').write(png(16,16))
open(OUT+'/blank.rpt','wb').write(b'')
HEAD='''<?xml version="1.0" encoding="utf-8"?>
<root>
  <resheader name="resmimetype"><value>text/microsoft-resx</value></resheader>
  <resheader name="version"><value>2.0</value></resheader>
  <resheader name="reader"><value>System.Resources.ResXResourceReader, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value></resheader>
  <resheader name="writer"><value>System.Resources.ResXResourceWriter, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value></resheader>
  <assembly alias="System.Windows.Forms" name="System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" />
'''
BMP='System.Drawing.Bitmap, System.Drawing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a'
BYTES='System.Byte[], mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089'
def entry(name,kind,rel):
    n=html.escape(name,quote=True)
    if kind=='string': return f'  <data name="{n}" xml:space="preserve"><value></value></data>\n'
    f,t=('blank.png',BMP) if kind=='image' else ('blank.rpt',BYTES)
    return f'  <data name="{n}" type="System.Resources.ResXFileRef, System.Windows.Forms"><value>{rel}{f};{t}</value></data>\n'
def write(path,entries,rel):
    with open(path,'w',encoding='utf-8') as o:
        o.write(HEAD)
        for n,k in sorted(entries.items()): o.write(entry(n,k,rel))
        o.write('</root>\n')
# Properties.Resources
d=open(SRC+'/Properties/Resources.Designer.cs',encoding='utf-8-sig').read()
props={}
for m in re.finditer(r'internal static (System\.Drawing\.Bitmap|byte\[\]) (\w+) \{\s*get \{\s*object obj = ResourceManager\.GetObject\("([^"]+)"',d):
    props[m.group(3)]='image' if 'Bitmap' in m.group(1) else 'bytes'
write(OUT+'/Properties.Resources.resx',props,'')
# forms
files=glob.glob(SRC+'/**/*.cs',recursive=True)
forms={}
for p in files:
    t=open(p,encoding='utf-8-sig',errors='ignore').read()
    if 'resources.Get' not in t: continue
    ns=re.search(r'^\s*namespace\s+([\w.]+)',t,re.M).group(1)
    for m in re.finditer(r'ComponentResourceManager\(typeof\(([\w.]+)\)\)',t):
        cls=m.group(1); full=cls if cls.count('.')>1 and cls.startswith('ContractOne') else ns+'.'+cls.split('.')[-1]
        e=forms.setdefault(full,{})
        for g in re.finditer(r'resources\.(GetObject|GetString)\("([^"]+)"\)',t):
            if g.group(2).endswith('ImageStream'): continue   # an image collection stream: none (null) is read as no images
            e[g.group(2)]='string' if g.group(1)=='GetString' else 'image'
items=[]
for full,e in sorted(forms.items()):
    write(f'{OUT}/Forms/{full}.resx',e,'../')
    items.append(f'    <EmbeddedResource Update="Resources/Forms/{full}.resx" LogicalName="{full}.resources" />\n')
print(len(props),'properties;',len(forms),'forms;',sum(len(e) for e in forms.values()),'entries')
open('/tmp/resgen/items.txt','w').write(''.join(items))
