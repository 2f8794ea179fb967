// Blood: the new picture (s0) runs in over the old one (s1) from the top in streams shaped by
// the cloud texture (s2, offset by RandomSeed, c1.x), their fronts red. c0.x: Progress.
ps_2_0
def c2, 1, 0.15, 0, 0
def c3, 0.37, 0.71, -5, 11
def c4, 0.5, 0, 0, 1
dcl t0.xy
dcl_2d s0
dcl_2d s1
dcl_2d s2
mul r0.xy, t0, c2              // the clouds drawn out downwards into streams
mad r0.xy, c1.x, c3, r0
frc r0.xy, r0
texld r1, r0, s2
add r2.x, t0.y, r1.x
mul r2.x, r2.x, c3.z
mad_sat r2.x, c0.x, c3.w, r2.x // 1 where the stream has run, 0 ahead of it
texld r3, t0, s0
texld r4, t0, s1
lrp r5, r2.x, r3, r4
sub r2.y, c2.x, r2.x
mul r2.y, r2.y, r2.x           // the front, most at its middle
add r2.y, r2.y, r2.y
lrp r6, r2.y, c4, r5
mov oC0, r6
