#!/usr/bin/env python3
"""Writes PostProcessing.xnb: an MGFX effect (MonoGame 3.8 OpenGL format) holding the GLSL in PostProcessing.vert/.frag."""
import os, struct, zlib

HERE = os.path.dirname(os.path.abspath(__file__))


def s7(n):
    out = b''
    while n >= 0x80:
        out += bytes([n & 0x7F | 0x80])
        n >>= 7
    return out + bytes([n])


def string(text):
    b = text.encode('utf-8')
    return s7(len(b)) + b


def i32(n):
    return struct.pack('<i', n)


def shader(is_vertex, name, samplers, cbuffers, attributes):
    with open(os.path.join(HERE, name), 'rb') as f:
        code = f.read()
    out = bytes([is_vertex]) + string(name) + string('main') + i32(len(code)) + code
    # Sampler: 2D, texture slot, sampler slot, no state, GLSL name, parameter index.
    out += bytes([len(samplers)]) + b''.join(b'\0\0\0\0' + string(n) + bytes([p]) for n, p in samplers)
    out += bytes([len(cbuffers)]) + bytes(cbuffers)
    # Attribute: GLSL name, VertexElementUsage, usage index, location.
    out += bytes([len(attributes)]) + b''.join(string(n) + bytes([u, 0]) + struct.pack('<h', i) for i, (n, u) in enumerate(attributes))
    return out


def parameter(cls, typ, name, data):
    # class, type, name, semantic, annotations, rows, columns, elements, struct members, value.
    rows = 1 if data is not None else 0
    out = bytes([cls, typ]) + string(name) + string('') + i32(0) + bytes([rows, rows]) + i32(0) + i32(0)
    return out + (struct.pack('<f', data) if data is not None else b'')


def effect():
    # One constant buffer, ps_uniforms_vec4[1]: decrementDistance, rColor, gColor, bColor.
    body = i32(1) + string('ps_uniforms_vec4') + struct.pack('<h', 16) + i32(4)
    body += b''.join(i32(p) + struct.pack('<H', o) for p, o in [(1, 0), (2, 4), (3, 8), (4, 12)])
    body += i32(2)
    body += shader(1, 'PostProcessing.vert', [], [], [('vs_v0', 0), ('vs_v1', 2)])
    body += shader(0, 'PostProcessing.frag', [('ps_s0', 0)], [0], [])
    # Parameters: Object/Texture2D, Scalar/Single, Scalar/Int32 (stored as float on OpenGL).
    params = [parameter(3, 7, 'textureToSampleFrom', None), parameter(0, 3, 'decrementDistance', 0.0)]
    params += [parameter(0, 2, n, 0.0) for n in ('rColor', 'gColor', 'bColor')]
    body += i32(len(params)) + b''.join(params)
    # One technique with one pass: vertex shader 0, pixel shader 1, no render states.
    body += i32(1) + string('RadialColor') + i32(0) + i32(1) + string('P0') + i32(0) + i32(0) + i32(1) + b'\0\0\0'
    body += b'MGFX'
    return b'MGFX' + bytes([11, 0]) + i32(zlib.crc32(body) & 0x7FFFFFFF) + body


def xnb(payload):
    content = s7(1) + string('Microsoft.Xna.Framework.Content.EffectReader') + i32(0) + s7(0) + s7(1)
    content += i32(len(payload)) + payload
    return b'XNBd' + bytes([5, 0]) + struct.pack('<I', 10 + len(content)) + content


if __name__ == '__main__':
    with open(os.path.join(HERE, 'PostProcessing.xnb'), 'wb') as f:
        f.write(xnb(effect()))
