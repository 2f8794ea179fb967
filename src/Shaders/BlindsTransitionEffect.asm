// Blinds: the new picture (s0) opens over the old one (s1) through ten horizontal slats. In each
// slat it shows down to the share of the slat that Progress (c0.x) has reached.
ps_2_0
def c2, 10, 0, 0, 0
dcl t0.xy
dcl_2d s0
dcl_2d s1
mul r0.x, t0.y, c2.x
frc r0.x, r0.x                 // place within the slat, 0 to 1
sub r0.x, r0.x, c0.x           // 0 or more where the slat is still closed
texld r1, t0, s0
texld r2, t0, s1
cmp r3, r0.x, r2, r1
mov oC0, r3
