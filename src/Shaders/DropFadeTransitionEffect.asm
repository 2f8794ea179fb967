// DropFade: the old picture (s1) drops down and fades over the new one (s0), each part at the
// pace that the cloud texture (s2, offset by RandomSeed, c1.x) sets. c0.x: Progress.
ps_2_0
def c2, 0.37, 0.71, 2, 0.3
dcl t0.xy
dcl_2d s0
dcl_2d s1
dcl_2d s2
mad r0.xy, c1.x, c2, t0
frc r0.xy, r0
texld r1, r0, s2
mad_sat r2.x, c0.x, c2.z, -r1.x // this part's progress: darker clouds go first
mul r2.y, r2.x, r2.x
mul r2.y, r2.y, c2.w           // how far it has dropped
mov r3.xy, t0
sub r3.y, t0.y, r2.y
texld r4, r3, s1
texld r5, t0, s0
lrp r6, r2.x, r5, r4
mov oC0, r6
