// PixelateOut: the old picture (s1) breaks into ever larger blocks until Progress (c0.x) is 0.5,
// then the new picture (s0) comes out of those large blocks into full detail.
ps_2_0
def c2, 2, 0.08, 0.5, 1
dcl t0.xy
dcl_2d s0
dcl_2d s1
sub r0.x, c2.w, c0.x
min r0.x, r0.x, c0.x
mul r0.x, r0.x, c2.x
mul r0.x, r0.x, r0.x
mul r0.x, r0.x, c2.y           // block size, 0 at either end
rcp r0.y, r0.x
mul r1.xy, t0, r0.y
frc r2.xy, r1
sub r1.xy, r1, r2
add r1.xy, r1, c2.z
mul r1.xy, r1, r0.x            // the block's centre
cmp r1.xy, -r0.x, t0, r1       // no blocks: the pixel itself
texld r3, r1, s1
texld r4, r1, s0
sub r0.z, c0.x, c2.z
cmp r5, r0.z, r4, r3
mov oC0, r5
