// Swirl: the old picture (s1) twists about the centre by TwistAmount (c1.x) times Progress
// (c0.x), the more the nearer the centre, while the new picture (s0) comes in over it.
ps_2_0
def c2, 0.5, 1.41421, 1, 0
def c3, 0.159155, 6.283185, -3.141593, 0
def c4, -1.5500992e-006, -2.1701389e-005, 0.0026041667, 0.00026041668
def c5, -0.020833334, -0.12500000, 1.0, 0.50000000
dcl t0.xy
dcl_2d s0
dcl_2d s1
add r0.xy, t0, -c2.x           // offset from the centre
dp2add r0.z, r0, r0, c2.w
rsq r0.w, r0.z
rcp r0.w, r0.w                 // distance
mad_sat r1.x, -r0.w, c2.y, c2.z // 1 at the centre, 0 at the corners
mul r1.x, r1.x, r1.x
mul r1.x, r1.x, c1.x
mul r1.x, r1.x, c0.x           // the angle
mad r1.y, r1.x, c3.x, c2.x     // the same angle within -pi to pi
frc r1.y, r1.y
mad r1.y, r1.y, c3.y, c3.z
sincos r2.xy, r1.y, c4, c5
mul r3.x, r0.y, r2.y
mul r3.y, r0.y, r2.x
mad r4.x, r0.x, r2.x, -r3.x    // the offset turned by the angle
mad r4.y, r0.x, r2.y, r3.y
add r4.xy, r4, c2.x
texld r5, r4, s1
texld r6, t0, s0
lrp r7, c0.x, r6, r5
mov oC0, r7
