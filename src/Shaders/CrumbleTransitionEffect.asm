// Crumble: the old picture (s1) crumbles into pieces shaped by the cloud texture (s2, offset by
// RandomSeed, c1.x), which fall away in turn and fade, uncovering the new picture (s0).
// c0.x: Progress.
ps_2_0
def c2, 2, 0, 0, 0
def c3, 6, 0.0833333, 0.5, 0
def c4, 0.37, 0.71, 0, 0
dcl t0.xy
dcl_2d s0
dcl_2d s1
dcl_2d s2
mul r0.xy, t0, c2.x
mad r0.xy, c1.x, c4, r0
frc r0.xy, r0
texld r1, r0, s2
mul r1.y, r1.x, c3.x
frc r1.z, r1.y
sub r1.x, r1.y, r1.z           // the piece: the cloud's value in six steps, 0 to 6
mad r2.x, r1.x, -c3.y, c0.x
mul_sat r2.x, r2.x, c2.x       // the piece's progress: lighter pieces fall later
mul r2.y, r2.x, r2.x           // how far it has fallen
mov r3.xy, t0
sub r3.y, t0.y, r2.y           // where the piece seen here was
mul r4.xy, r3, c2.x
mad r4.xy, c1.x, c4, r4
frc r4.xy, r4
texld r5, r4, s2
mul r5.y, r5.x, c3.x
frc r5.z, r5.y
sub r5.x, r5.y, r5.z
sub r5.x, r5.x, r1.x
abs r5.x, r5.x
sub r5.x, c3.z, r5.x           // 0 or more where that place is of the same piece
texld r6, r3, s1
texld r7, t0, s0
lrp r8, r2.x, r7, r6
cmp r9, r5.x, r8, r7
mov oC0, r9
