#!/usr/bin/env python3
"""Assembles every *.asm in this folder (Direct3D 9 pixel shader assembly, ps_2_0) into the *.ps
bytecode beside it, which the effect classes load as resources. Needs python3 and Debian's
libmojoshader0, whose MOJOSHADER_assemble does the work. Run: python3 src/Shaders/assemble.py"""
import ctypes, glob, os, sys

class Error(ctypes.Structure):
    _fields_ = [("error", ctypes.c_char_p), ("filename", ctypes.c_char_p),
                ("error_position", ctypes.c_int)]

class ParseData(ctypes.Structure):
    # The leading fields of MOJOSHADER_parseData, all that is read here.
    _fields_ = [("error_count", ctypes.c_int), ("errors", ctypes.POINTER(Error)),
                ("profile", ctypes.c_char_p), ("output", ctypes.POINTER(ctypes.c_char)),
                ("output_len", ctypes.c_int), ("instruction_count", ctypes.c_int)]

lib = ctypes.CDLL("libmojoshader.so.0")
lib.MOJOSHADER_assemble.restype = ctypes.POINTER(ParseData)
lib.MOJOSHADER_assemble.argtypes = [ctypes.c_char_p, ctypes.c_char_p, ctypes.c_uint] + [ctypes.c_void_p] * 11
lib.MOJOSHADER_freeParseData.argtypes = [ctypes.POINTER(ParseData)]

failed = False
for asm in sorted(glob.glob(os.path.join(os.path.dirname(os.path.abspath(__file__)), "*.asm"))):
    source = open(asm, "rb").read()
    result = lib.MOJOSHADER_assemble(asm.encode(), source, len(source), *[None] * 11)
    data = result.contents
    for i in range(data.error_count):
        failed = True
        print("%s:%d: %s" % (asm, data.errors[i].error_position, data.errors[i].error.decode()))
    if data.error_count == 0:
        open(asm[:-4] + ".ps", "wb").write(ctypes.string_at(data.output, data.output_len))
        print("%s: %d instructions" % (os.path.basename(asm)[:-4] + ".ps", data.instruction_count))
    lib.MOJOSHADER_freeParseData(result)
sys.exit(1 if failed else 0)
